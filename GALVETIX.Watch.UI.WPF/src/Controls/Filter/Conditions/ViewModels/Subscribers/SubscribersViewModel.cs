/*
 * Holds a filter's subscriber condition as five exclusive choices and maps them to and from
 * SubscribersParams: all, singles and ranges typed as text, one range, a mask, or checked tags.
 * The IsSelected flags are the state behind Type. The Type setter clears them all and sets one,
 * and the getter reads them in a fixed priority. UpdateValues rebuilds the tag list and keeps
 * earlier checks by tag Id. FromModelToUi can only check tags that are already loaded, so tags
 * need to arrive before the model is read. UpdateInfo derives the short Info count and the InfoTxt
 * summary from the current choice.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Subscribers {
    using GALVETIX.Common.WPF.Framework.Commands;
    using GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers;
    using GALVETIX.Watch.Objects.Commands.Aliasing;
    using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
    using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;

    public class SubscribersParamsVm : ModelItemVm<SubscribersParams> {
        #region Fields
        /// <summary>
        /// Summary text set by UpdateInfo: "all", the singles text, "min-max", the mask, or a 1/0
        /// list of tag checks. It is a public field, so assigning it raises no notification.
        /// </summary>
        public string InfoTxt;
        private string m_singles = "1";
        private System.Collections.ObjectModel.ObservableCollection<CollapsedItem> m_tags;
        private uint m_rangeMin = 1;
        /// <summary>
        /// The defaults span 1 to 0x00ffffff, which are the same bounds ValidateSubscriber
        /// enforces, since 16777215 is 0x00ffffff.
        /// </summary>
        private uint m_rangeMax = 0x00ffffff;
        private string m_mask = "%";
        private bool m_isSelectedAllowAll;
        private bool m_isSelectedMask;
        private bool m_isSelectedTags;
        private bool m_isSelectedSingle;
        private bool m_isSelectedRange;
        private bool m_showTags;
        private ICommand m_checkAll;
        private ICommand m_uncheckAll;
        #endregion

        public SubscribersParamsVm(Func<string> nameFactory, SubscribersParams model) : base(model, nameFactory) {
            // Starts as "all subscribers" so Type is never Default before the model is loaded.
            IsSelectedAllowAll = true;
            AsyncValidation = false;
            Tags = new ObservableCollection<CollapsedItem>();
            // With AllowAll selected, this sets Info to empty and InfoTxt to "all". InfoTxt starts
            // as null, so OnValueChanged fires once during construction. UpdateInfo is sealed, so
            // this call always runs its own body.
            UpdateInfo();
        }

        /// <summary>
        /// Replaces Tags with one CollapsedItem per RadioTag and carries checks over by Id.
        /// Example: if Tags holds id 1 (checked) and id 2, and the new list has ids 2 and 3, both
        /// come back unchecked because id 1 is gone.
        /// </summary>
        public void UpdateValues(List<RadioTag> tags) {
            List<int> oldSelected = new List<int>();
            if (Tags.Any()) {
                foreach (var tag in Tags) {
                    if (tag.Checked) {
                        if (tag.Item is RadioTag radioTag)
                            oldSelected.Add(radioTag.Id);
                    }
                }
            } else {
                // With no tags loaded yet, the model's SelectedTagIds supply the checks, so the
                // first call restores the model's selection.
                oldSelected = this.Model.SelectedTagIds;
            }

            Tags.Clear();
            // A null or empty list leaves Tags empty and hides the tag choice. A later Type of
            // Tags then falls back to AllowAll.
            if (tags == null || !tags.Any()) {
                ShowTags = false;
                return;
            }

            ShowTags = true;
            foreach (RadioTag tag in tags)
                Tags.Add(new CollapsedItem(tag, tag.Name) { Checked = oldSelected.Contains(tag.Id) });
        }

        protected override void FromModelToUi(SubscribersParams source) {
            base.FromModelToUi(source);
            // Only the first range is shown. A Range model with no ranges leaves RangeMin and
            // RangeMax as they were.
            if (source.Type == SubscriberType.Range && source.Ranges.Count > 0) {
                RangeMin = source.Ranges[0].From;
                RangeMax = source.Ranges[0].To;
            }

            // These branches follow source.Type, since Type is only assigned from source below.
            if (source.Type == SubscriberType.Single) {
                // Ranges come first, then singles, each followed by ", ", and the last separator
                // is cut off. Ranges [10-20] with Singles [5, 7] give "10-20, 5, 7"; with neither,
                // Singles becomes empty.
                var builder = new StringBuilder();
                foreach (var range in source.Ranges)
                    builder.Append($"{range.From}-{range.To}" + ", ");

                foreach (var single in source.Singles)
                    builder.Append(single.ToString() + ", ");

                Singles = builder.ToString();
                if (Singles.Length >= 2)
                    Singles = Singles.Remove(Singles.Length - 2);
            }

            // Tags are checked from SelectedTagIds only when the list is already loaded. Otherwise
            // UpdateValues reads SelectedTagIds itself later.
            if (source.Type == SubscriberType.Tags && Tags.Any()) {
                foreach (var tag in Tags)
                    tag.Checked = tag.Item is RadioTag radioTag && source.SelectedTagIds.Contains(radioTag.Id);
            }

            Mask = source.Mask;
            // Set last, through the setter. A Tags type with no loaded tags becomes AllowAll, and
            // Default clears every flag.
            Type = source.Type;
        }

        /// <summary>
        /// Singles and Ranges are always cleared, so only the active choice writes them.
        /// SelectedTagIds is cleared only for Tags, while Mask and Type are always copied.
        /// </summary>
        protected override void FromUiToModel(SubscribersParams target) {
            base.FromUiToModel(target);
            target.Singles.Clear();
            target.Ranges.Clear();

            //Parse string of singles => int[], range[]
            if (Type == SubscriberType.Single) {
                // Tokens are split on commas and spaces. Each token is taken as a positive int;
                // failing that, it is split on '-' into a range; failing that, any positive parts
                // become singles. Example: "3, 10-20, 0, 4-" gives singles 3 and 4 and range
                // 10-20, dropping 0. "10 - 20" splits into three tokens and gives singles 10 and
                // 20, not a range. "-5" gives single 5, and "20-10" stays a range from 20 to 10.
                var splitter = Singles.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < splitter.Count(); i++) {
                    try {
                        if (int.TryParse(splitter.ElementAt(i).Trim(), out int intSingle) && intSingle > 0)
                            target.Singles.Add(intSingle);
                        else {
                            var parse = splitter.ElementAt(i).Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                            if (parse.Length >= 2 && uint.TryParse(parse[0].Trim(), out uint intFrom) && uint.TryParse(parse[1].Trim(), out uint intTo))
                                target.Ranges.Add(new(intFrom, intTo));
                            else {
                                foreach (string p in parse) {
                                    if (int.TryParse(p.Trim(), out int intP) && intP > 0)
                                        target.Singles.Add(intP);
                                }
                            }
                        }
                    }
                    catch { }
                }
            }

            if (Type == SubscriberType.Range)
                target.Ranges.Add(new(RangeMin, RangeMax));

            if (Type == SubscriberType.Tags) {
                target.SelectedTagIds.Clear();
                foreach (var tag in Tags)
                    if (tag.Checked)
                        if (tag.Item is RadioTag radioTag)
                            target.SelectedTagIds.Add(radioTag.Id);
            }

            target.Mask = this.Mask;
            target.Type = this.Type;
        }

        public string Singles {
            get => m_singles;
            set {
                if (value != m_singles) {
                    m_singles = value;
                    OnPropertyChanged(nameof(Singles));
                }
            }
        }

        public uint RangeMin {
            get => m_rangeMin;
            set {
                if (m_rangeMin != value) {
                    m_rangeMin = value;
                    OnPropertyChanged(nameof(RangeMin));
                }
            }
        }

        [CustomValidation(typeof(ValidationRules), nameof(ValidationRules.ValidateSingle))]
        public uint RangeMax {
            get => m_rangeMax;
            set {
                if (m_rangeMax != value) {
                    m_rangeMax = value;
                    OnPropertyChanged(nameof(RangeMax));
                }
            }
        }

        public string Mask {
            get => m_mask;
            set {
                if (!m_mask.Equals(value)) {
                    m_mask = value;
                    OnPropertyChanged(nameof(Mask));
                }
            }
        }

        public ObservableCollection<CollapsedItem> Tags {
            get => m_tags;
            set {
                if (m_tags != value) {
                    m_tags = value;
                    OnPropertyChanged(nameof(Tags));
                }
            }
        }

        /// <summary>
        /// Read in a fixed priority, so if two flags were set together, AllowAll wins over Single,
        /// and so on. With none set, the result is Default.
        /// </summary>
        public SubscriberType Type {
            get {
                if (IsSelectedAllowAll) return SubscriberType.AllowAll;
                if (IsSelectedSingle) return SubscriberType.Single;
                if (IsSelectedRange) return SubscriberType.Range;
                if (IsSelectedMask) return SubscriberType.Mask;
                if (IsSelectedTags) return SubscriberType.Tags;

                return SubscriberType.Default;
            }
            // Clears all five flags first, then sets the one for value. Default or any other value
            // leaves all of them clear, so the getter returns Default. PropertyChanged for Type is
            // raised on every set, even when nothing changed.
            set {
                IsSelectedAllowAll = false;
                IsSelectedSingle = false;
                IsSelectedRange = false;
                IsSelectedMask = false;
                IsSelectedTags = false;

                switch (value) {
                    case SubscriberType.AllowAll:
                        IsSelectedAllowAll = true;
                        break;
                    case SubscriberType.Single:
                        IsSelectedSingle = true;
                        break;
                    case SubscriberType.Range:
                        IsSelectedRange = true;
                        break;
                    case SubscriberType.Mask:
                        IsSelectedMask = true;
                        break;
                    case SubscriberType.Tags:
                        if (Tags.Any())
                            IsSelectedTags = true;
                        else
                            IsSelectedAllowAll = true;
                        break;
                }

                OnPropertyChanged(nameof(Type));
            }
        }

        /// <summary>
        /// Raises PropertyChanged only when turning on. The Type setter turns the other flags off
        /// without notifying, so bindings learn of the new choice but not of the cleared one. The
        /// four flags below follow the same pattern.
        /// </summary>
        public bool IsSelectedAllowAll {
            get => m_isSelectedAllowAll;
            set {
                if (m_isSelectedAllowAll != value) {
                    m_isSelectedAllowAll = value;
                    if (value)
                        OnPropertyChanged(nameof(IsSelectedAllowAll));
                }
            }
        }

        public bool IsSelectedMask {
            get => m_isSelectedMask;
            set {
                if (m_isSelectedMask != value) {
                    m_isSelectedMask = value;
                    if (value)
                        OnPropertyChanged(nameof(IsSelectedMask));
                }
            }
        }

        public bool IsSelectedTags {
            get => m_isSelectedTags;
            set {
                if (m_isSelectedTags != value) {
                    m_isSelectedTags = value;
                    if (value)
                        OnPropertyChanged(nameof(IsSelectedTags));
                }
            }
        }

        public bool IsSelectedSingle {
            get => m_isSelectedSingle;
            set {
                if (m_isSelectedSingle != value) {
                    m_isSelectedSingle = value;
                    if (value)
                        OnPropertyChanged(nameof(IsSelectedSingle));
                }
            }
        }

        public bool IsSelectedRange {
            get => m_isSelectedRange;
            set {
                if (m_isSelectedRange != value) {
                    m_isSelectedRange = value;
                    if (value)
                        OnPropertyChanged(nameof(IsSelectedRange));
                }
            }
        }

        public bool ShowTags {
            get => m_showTags;
            set {
                if (m_showTags != value) {
                    m_showTags = value;
                    OnPropertyChanged(nameof(ShowTags));
                }
            }
        }

        /// <summary>
        /// Created on first use. Both commands are enabled only while Tags has items, and each just
        /// sets every Checked flag.
        /// </summary>
        public ICommand CheckAllCmd => m_checkAll ??= CommandHelper.Instance.NewCmd(OnCheckAllCmd, CanCheckAllCmd);
        private bool CanCheckAllCmd(object arg) => Tags.Any();
        private void OnCheckAllCmd(object obj) {
            foreach (var item in Tags) {
                item.Checked = true;
            }
        }

        public ICommand UncheckAllCmd => m_uncheckAll ??= CommandHelper.Instance.NewCmd(OnUncheckAllCmd, CanUncheckAllCmd);
        private bool CanUncheckAllCmd(object arg) => Tags.Any();
        private void OnUncheckAllCmd(object obj) {
            foreach (var item in Tags) {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Puts RangeMin and RangeMax in order first, through their setters, so the swap is shown
        /// in the UI and later written by FromUiToModel.
        /// </summary>
        public override sealed void UpdateInfo() {
            if (RangeMin > RangeMax) {
                var tmp = RangeMax;
                RangeMax = RangeMin;
                RangeMin = tmp;
            }

            // Info is empty for all. For singles it is "*" if any range is typed, otherwise the
            // token count. For a range it is the range's size, or "99+" above 99. For mask and
            // tags it is "*". Examples: "3, 5, 8" gives "3"; RangeMin 5 with RangeMax 9 gives "5";
            // the default 1 to 16777215 gives "99+".
            string info = Type == SubscriberType.AllowAll || Type == SubscriberType.Default ? string.Empty :
                Type == SubscriberType.Single ? Singles == null ? string.Empty:
                    Singles.Contains("-") ? "*" : Singles.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Length.ToString() :
                Type == SubscriberType.Range ? RangeMax - RangeMin + 1 > 99 ? "99+" : (RangeMax - RangeMin + 1).ToString() :
            "*";

            // Tags render as one digit per tag in list order, "1" for checked. Three tags with the
            // middle one checked give "0,1,0".
            var txt = Type == SubscriberType.AllowAll || Type == SubscriberType.Default ? "all" :
                Type == SubscriberType.Single ? Singles :
                Type == SubscriberType.Range ? RangeMin.ToString() + "-" + RangeMax.ToString() :
                Type == SubscriberType.Mask ? Mask :
                Type == SubscriberType.Tags ? string.Join(",", Tags.Select(el => el.Checked ? "1" : "0").ToList()) :
            "*";

            IsAllSelected = Type == SubscriberType.AllowAll || Type == SubscriberType.Default;
            // Checked before InfoTxt is overwritten, so OnValueChanged fires only when the summary
            // text differs from the last one.
            if (InfoTxt != txt)
                OnValueChanged(nameof(InfoTxt));

            Info = info;
            InfoTxt = txt;
        }

        /// <summary>
        /// Equal when Type matches and the fields of that choice match; fields of the other choices
        /// are ignored. AllowAll and Default compare equal whenever both sides share that type.
        /// </summary>
        public override bool Equals(object o) {
            var other = o as SubscribersParamsVm;
            if (other == null) return false;
            if (other.Type != Type) return false;

            switch (Type) {
                case SubscriberType.Default:
                case SubscriberType.AllowAll:
                    return true;
                case SubscriberType.Mask:
                    return Mask == other.Mask;
                case SubscriberType.Range:
                    return RangeMin == other.RangeMin && RangeMax == other.RangeMax;
                case SubscriberType.Single:
                    return Singles.Equals(other.Singles);
                case SubscriberType.Tags:
                    return Tags.Equals(other.Tags);
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Validation for the attribute on RangeMax. It reads the value as text, splits it on commas
    /// and spaces, and requires each token to be an integer from 1 to 16777215. It returns the
    /// first failure it finds.
    /// </summary>
    public static class ValidationRules {
        public static ValidationResult ValidateSingle(object obj, ValidationContext context) {
            if (obj == null || context == null)
                return new ValidationResult(Properties.Resources.Instance.Validation_EmptyValue, new List<string> { nameof(SubscribersParamsVm.Singles), nameof(SubscribersParamsVm.RangeMin), nameof(SubscribersParamsVm.RangeMax) });

            string value = obj.ToString();
            if (string.IsNullOrWhiteSpace(value))
                return new ValidationResult(Properties.Resources.Instance.Validation_EmptyValue, new List<string> { context.DisplayName });

            var splitter = value.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Reached for text made only of separators, such as ",,", which is not blank but
            // yields no tokens.
            if (!splitter.Any())
                return new ValidationResult(Properties.Resources.Instance.Validation_InvalidCharactersError, new List<string> { context.DisplayName });

            for (int i = 0; i < splitter.Count(); i++) {
                var modal = ValidateSubscriber(splitter.ElementAt(i));
                if (!modal.Item1)
                    return new ValidationResult(modal.Item2, new List<string> { context.DisplayName });
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Returns validity, message and the parsed number. Text that int.Parse rejects gets the
        /// invalid-characters message. An out-of-range number gets the range message ending in "1 -
        /// 16777215.", so a RangeMax of 0 fails this way.
        /// </summary>
        private static Tuple<bool, string, int> ValidateSubscriber(string value) {
            string msg = string.Empty;
            bool isValid = false;
            int intValue = 0;
            try {
                intValue = int.Parse(value);
            }
            catch {
                return new Tuple<bool, string, int>(isValid, Properties.Resources.Instance.Validation_InvalidCharactersError, intValue);
            }
            if (intValue < m_minSubscriber || intValue > m_maxSubscriber) {
                msg = Properties.Resources.Instance.Validation_ValueMustBeInRange + string.Format($"{m_minSubscriber} - {m_maxSubscriber}.");
            }
            else {
                isValid = true;
            }

            return new Tuple<bool, string, int>(isValid, msg, intValue);
        }

        #region Params
        private static int m_minSubscriber = 1;
        private static int m_maxSubscriber = 16777215;
        #endregion
    }
}
