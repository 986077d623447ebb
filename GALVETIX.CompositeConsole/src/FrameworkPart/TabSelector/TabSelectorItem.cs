/*
 * A tab item holding a data context and its owning TabSelector, with an IsLast flag reported
 * through INotifyPropertyChanged. After the template is applied, resizing the PART_Name text block
 * or editing the EditNametxtBox text raises TextBlockSizeChanged, so a subscriber hears of both.
 */
namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    using GALVETIX.Controls;

    public sealed class TabSelectorItem: BaseTabSelectorItem, INotifyPropertyChanged
    {
        private TextBlock textBlock;

        private EnhancedTextBox textBox;

        public TabSelector TabSelectorParent { get; }

        #region Properties

        private bool isLast;
        /// <summary>
        /// Является ли элемент последним
        /// </summary>
        public bool IsLast
        {
            get => this.isLast;
            // Assigning the current value raises no PropertyChanged.
            set => SetNotifyField(ref this.isLast, value, nameof(IsLast));
        }

        #endregion
        #region Constructors

        public TabSelectorItem(object dataContext, TabSelector tabSelectorParent) : base(dataContext)
        {
            this.TabSelectorParent = tabSelectorParent;
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Invoked whenever application code or internal processes (such as a rebuilding
        /// layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the
        /// method is called just before a UI element displays in an application. For
        /// more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Both parts must exist with these exact types. A missing part makes the += throw, and
            // a part of another type makes the cast throw.
            textBlock = (TextBlock)Template.FindName("PART_Name", this);
            textBlock.SizeChanged += this.TextBlock_SizeChanged;

            textBox = (EnhancedTextBox)Template.FindName("EditNametxtBox", this);
            textBox.TextChanged += this.TextBox_TextChanged;
        }

        #endregion

        #region Delegates

        /// <summary>
        /// parent is the item raising the event; sender is the control that triggered it.
        /// </summary>
        public delegate void TextBlockSizeChangedEventHandler(TabSelectorItem parent, object sender, SizeChangedEventArgs e);

        #endregion
        #region Events

        public event TextBlockSizeChangedEventHandler TextBlockSizeChanged;

        #endregion
        #region Event Handlers

        private void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            this.TextBlockSizeChanged?.Invoke(this, sender, e);
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text edits reuse the size event with null args, so handlers cannot rely on
            // SizeChangedEventArgs. Here the sender is the text box.
            this.TextBlockSizeChanged?.Invoke(this, sender, null);
        }

        #endregion

        private bool SetNotifyField<T>(ref T reference, T value, [CallerMemberName] string propertyName = null)
        {
            // object.Equals accepts null on either side, so setting null over null counts as no
            // change.
            if (Equals(reference, value))
            {
                return false;
            }

            reference = value;
            OnPropertyChanged(propertyName);

            return true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
