/*
 * Shows a rule's title and criteria, and derives two caption strings from them. Setting
 * RuleCriterions triggers OnRuleCriterionsChanged, which forwards the new collection to
 * UpdateTexts. UpdateTexts reads the Contact of the first item of the first criterion and fills
 * CallContactText and CallContactRangeString according to its party type. Only replacing the
 * collection runs this path. Adding to or removing from the existing ObservableCollection does not
 * raise the property-changed callback, so the captions keep their old values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Properties;

namespace GALVETIX.Watch.WidgetFactory.Controls.Configuration
{
    public class RuleControl : UserControl
    {
        #region CallContactText

        /// <summary>
        /// The <see cref="CallContactText" />  dependency property's name.
        /// </summary>
        public const string CallContactTextPropertyName = "CallContactText";

        /// <summary>
        /// Gets or sets the value of the <see cref="CallContactText" /> property.
        /// </summary>
        /// <value>The CallContactText.</value>
        public string CallContactText {
            get { return (string)GetValue(CallContactTextProperty); }
            set { SetValue(CallContactTextProperty, value); }
        }
        /// <summary>
        /// Null until UpdateTexts or a caller assigns it; UpdateTexts overwrites any earlier value
        /// whenever it reaches a known party type.
        /// </summary>
        public static readonly DependencyProperty CallContactTextProperty = DependencyProperty.Register(
            CallContactTextPropertyName, typeof(string), typeof(RuleControl), new PropertyMetadata(null, null)
        );
        #endregion

        #region CallContactRangeString

        /// <summary>
        /// The <see cref="CallContactRangeString" />  dependency property's name.
        /// </summary>
        public const string CallContactRangeStringPropertyName = "CallContactRangeString";

        /// <summary>
        /// Gets or sets the value of the <see cref="CallContactRangeString" /> property.
        /// </summary>
        /// <value>The CallContactRangeString.</value>
        public string CallContactRangeString {
            get { return (string)GetValue(CallContactRangeStringProperty); }
            set { SetValue(CallContactRangeStringProperty, value); }
        }
        /// <summary>
        /// Holds the range part of the caption, such as ": 100 - 199", or the contact's own
        /// ToString() text for an all-parties contact.
        /// </summary>
        public static readonly DependencyProperty CallContactRangeStringProperty = DependencyProperty.Register(
            CallContactRangeStringPropertyName, typeof(string), typeof(RuleControl), new PropertyMetadata(null, null)
        );
        #endregion


        #region Title

        /// <summary>
        /// The <see cref="Title" />  dependency property's name.
        /// </summary>
        public const string TitlePropertyName = "Title";

        /// <summary>
        /// Gets or sets the value of the <see cref="Title" /> property.
        /// </summary>
        /// <value>The Title.</value>
        public string Title {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
        TitlePropertyName, typeof(string), typeof(RuleControl), new PropertyMetadata(default(string), null)
        );
        #endregion

        #region RuleCriterions

        /// <summary>
        /// The <see cref="RuleCriterions" />  dependency property's name.
        /// </summary>
        public const string RuleCriterionsPropertyName = "RuleCriterions";

        /// <summary>
        /// Gets or sets the value of the <see cref="RuleCriterions" /> property.
        /// </summary>
        /// <value>The RuleCriterions.</value>
        public ObservableCollection<RuleCriterion> RuleCriterions {
            get { return (ObservableCollection<RuleCriterion>)GetValue(RuleCriterionsProperty); }
            set { SetValue(RuleCriterionsProperty, value); }
        }
        /// <summary>
        /// Registered with OnRuleCriterionsChanged, so each new collection reference recomputes the
        /// caption texts.
        /// </summary>
        public static readonly DependencyProperty RuleCriterionsProperty = DependencyProperty.Register(
        RuleCriterionsPropertyName, typeof(ObservableCollection<RuleCriterion>), typeof(RuleControl), new PropertyMetadata(default(ObservableCollection<RuleCriterion>), OnRuleCriterionsChanged)
        );

        /// <summary>
        /// Ignores any sender that is not a RuleControl. A new value that is not an
        /// ObservableCollection of RuleCriterion reaches UpdateTexts as null and leaves the texts
        /// unchanged.
        /// </summary>
        private static void OnRuleCriterionsChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            if (d is RuleControl ctl) {
                ctl.UpdateTexts(e.NewValue as ObservableCollection<RuleCriterion>);
            }
        }

        private void UpdateTexts( IEnumerable<RuleCriterion> criterions ) 
        {
            // Returns early for a null or empty list, or when the first criterion has no items.
            // The previous caption texts are then kept, not cleared.
            if (criterions == null || criterions.Count() <= 0 || !criterions.ElementAt(0).Items.Any())
                return;

            // Only the first item of the first criterion drives the captions; later items and
            // criteria do not affect them.
            var range = criterions.ElementAt(0).Items.ElementAt(0).Contact;
            switch (range.Type) {
                case Shared.Status.RuleFilter.CallPartyType.All:
                    // All has no ID range, so the label is empty and the range string comes from
                    // the contact's own ToString().
                    this.CallContactText = string.Empty;
                    this.CallContactRangeString = range.ToString();
                    break;
                case Shared.Status.RuleFilter.CallPartyType.GroupId:
                    this.CallContactText = Properties.Resources.Cfg_Persistance_GroupIdRange;
                    // Example: a group contact with Min 100 and Max 199 gives the resource label
                    // followed by ": 100 - 199".
                    this.CallContactRangeString = $": {range.Min} - {range.Max}";
                    break;
                case Shared.Status.RuleFilter.CallPartyType.RadioId:
                    this.CallContactText = Properties.Resources.Cfg_Persistance_RradioIdRange;
                    this.CallContactRangeString = $": {range.Min} - {range.Max}";
                    break;
                // Any other party type leaves both texts as they were.
                default:
                    break;
            }
        }
        #endregion
    }
}
