/*
 * Builds a segmented button from the Segments list: one tappable labelled segment per item, a
 * separator before every segment after the first, and a single selector view drawn behind the
 * labels. Every Segments change rebuilds all children, then reapplies the selection.
 * SetSelectedSegment is the single point that changes the selection. Taps reach it through a
 * shared command that carries the segment index, and SelectedItem changes reach it through
 * HandleSelectedItemChange. It keeps SelectedIndex and SelectedItem in step, slides the selector
 * onto the chosen segment, restyles the old and new segments and raises OnSelectedItemChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.UIComponents.Effects;
using NormeZo.UIComponents.Utils.Accessibility;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using static NormeZo.UIComponents.DesignSystem.Styles.DSStyles;

namespace prinevio.Sources.Pages.Component
{
    public class DSSegmentedButton : UIContentView
    {
        /// <summary>
        /// Shared by every segment; each segment passes its own index as the command parameter, so
        /// the command needs no per-segment state.
        /// </summary>
        private readonly Command _clickedCommand;
        private readonly AbsoluteLayout _container;
        /// <summary>
        /// Index-aligned with Segments after a rebuild, so a SelectedIndex can be used directly on
        /// this list.
        /// </summary>
        private readonly List<ClickableContentView> _segments;
        /// <summary>
        /// Holds one separator fewer than there are segments, because no separator is placed before
        /// the first segment.
        /// </summary>
        private readonly List<BoxView> _separators;
        /// <summary>
        /// Created once and re-added to the layout on every rebuild, so its colour and radius
        /// survive a Segments change.
        /// </summary>
        private readonly UIContentView _selector;

        /// <summary>
        /// Duration in milliseconds, used by both the radius animation and the position animation
        /// so they finish together.
        /// </summary>
        private const uint ANIMATION_TIME = 100;
        /// <summary>
        /// Animation handle shared by RadiusTo and both AbortAnimation calls, so a new selection
        /// can cancel a radius animation still running.
        /// </summary>
        private const string RADIUS_ANIMATION_NAME = "RadiusAnimation";

        public static readonly BindableProperty SegmentsProperty = BindableProperty.Create(nameof(Segments),
            typeof(IList), typeof(DSSegmentedButton),
            null, BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((DSSegmentedButton)bindable).HandleSegmentsChange());

        /// <summary>
        /// Two-way, so a tap that changes the selection is pushed back to a bound source. The
        /// handler runs only when the new value is a different reference.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem),
            typeof(object), typeof(DSSegmentedButton), null, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
            {
                if (oldValue != newValue)
                {
                    ((DSSegmentedButton)bindable).HandleSelectedItemChange();
                }
            });

        /// <summary>
        /// Selected and unselected text colours share one handler, which repaints every segment at
        /// once.
        /// </summary>
        public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(
            nameof(SelectedTextColor),
            typeof(Color), typeof(DSSegmentedButton), new Color(),
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((DSSegmentedButton)bindable).HandleTextColorChange());

        public static readonly BindableProperty SelectedTextFontFamilyProperty = BindableProperty.Create(
            nameof(SelectedTextFontFamily),
            typeof(string), typeof(DSSegmentedButton), null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((DSSegmentedButton)bindable).HandleTextFontFamilyChange());

        public static readonly BindableProperty SelectorColorProperty = BindableProperty.Create(nameof(SelectorColor),
            typeof(Color), typeof(DSSegmentedButton), new Color(),
            BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) => ((DSSegmentedButton)bindable).HandleSelectorColorChange());

        public static readonly BindableProperty SelectorBorderRadiusProperty = BindableProperty.Create(
            nameof(SelectorBorderRadius),
            typeof(double), typeof(DSSegmentedButton), 0d, BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) => ((DSSegmentedButton)bindable).HandleSelectorBorderRadiusChange());

        public static readonly BindableProperty SeparatorColorProperty = BindableProperty.Create(
            nameof(SeparatorColor),
            typeof(Color), typeof(DSSegmentedButton), new Color(), BindingMode.OneWay,
            propertyChanged: (bindable, value, newValue) => ((DSSegmentedButton)bindable).HandleSeparatorColorChange());

        public static readonly BindableProperty UnselectedTextColorProperty = BindableProperty.Create(
            nameof(UnselectedTextColor),
            typeof(Color), typeof(DSSegmentedButton), new Color(), BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((DSSegmentedButton)bindable).HandleTextColorChange());

        public static readonly BindableProperty UnselectedTextFontFamilyProperty = BindableProperty.Create(
            nameof(UnselectedTextFontFamily),
            typeof(string), typeof(DSSegmentedButton), null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((DSSegmentedButton)bindable).HandleTextFontFamilyChange());

        public DSSegmentedButton()
        {
            _clickedCommand = new Command(SetSelectedSegment);

            _container = new AbsoluteLayout();
            Content = _container;

            _segments = new List<ClickableContentView>();
            _separators = new List<BoxView>();

            // Takes the SelectorColor value present at construction; later changes reach the
            // selector through HandleSelectorColorChange.
            _selector = new UIContentView
            {
                BackgroundColor = SelectorColor
            };
        }

        public IList Segments
        {
            get => (IList)GetValue(SegmentsProperty);
            set => SetValue(SegmentsProperty, value);
        }

        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public Color SelectedTextColor
        {
            get => (Color)GetValue(SelectedTextColorProperty);
            set => SetValue(SelectedTextColorProperty, value);
        }

        public string SelectedTextFontFamily
        {
            get => (string)GetValue(SelectedTextFontFamilyProperty);
            set => SetValue(SelectedTextFontFamilyProperty, value);
        }

        public Color SelectorColor
        {
            get => (Color)GetValue(SelectorColorProperty);
            set => SetValue(SelectorColorProperty, value);
        }

        public double SelectorBorderRadius
        {
            get => (double)GetValue(SelectorBorderRadiusProperty);
            set => SetValue(SelectorBorderRadiusProperty, value);
        }

        public Color SeparatorColor
        {
            get => (Color)GetValue(SeparatorColorProperty);
            set => SetValue(SeparatorColorProperty, value);
        }

        public Color UnselectedTextColor
        {
            get => (Color)GetValue(UnselectedTextColorProperty);
            set => SetValue(UnselectedTextColorProperty, value);
        }

        public string UnselectedTextFontFamily
        {
            get => (string)GetValue(UnselectedTextFontFamilyProperty);
            set => SetValue(UnselectedTextFontFamilyProperty, value);
        }

        /// <summary>
        /// Starts at 0. SetSelectedSegment can leave it at -1 (item not found) or at Segments.Count
        /// after a rebuild, and it is range-checked before each use as a list index.
        /// </summary>
        private int SelectedIndex { get; set; }

        private void AddSegment(int index, string segmentText, int segmentCount)
        {
            var label = new UILabel
            {
                Text = segmentText,
                Margin = 8,
                Style = DS_BASELABEL_SUBHEAD,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };

            var button = new ClickableContentView
            {
                Content = label,
                ClickedCommand = _clickedCommand,
                ClickedCommandParameter = index,
            };
            AutomationProperties.SetIsInAccessibleTree(button, true);
            AutomationProperties.SetName(button, segmentText);
            AccessibilityEffect.SetTraits(button, AccessibleTrait.Button);

            // X is proportional, so AbsoluteLayout places the left edge at (width − width/n) ·
            // index/(n−1). With 3 segments, index 1 gets x = 0.5 and lands at width/3, giving
            // equal slots that touch.
            AbsoluteLayout.SetLayoutBounds(button,
                new Rectangle(1d / (segmentCount - 1) * index, 0, 1d / segmentCount, 1));
            AbsoluteLayout.SetLayoutFlags(button, AbsoluteLayoutFlags.All);

            _segments.Add(button);
            _container.Children.Add(button);
        }

        private void AddSeparator(int index, int segmentCount)
        {
            // Index 0 is skipped, so n segments get n−1 separators, one on each inner boundary.
            if (index == 0)
            {
                return;
            }

            var separator = new BoxView
            {
                Color = SeparatorColor
            };
            // Only the position is proportional: x = index/n puts the line on a segment boundary
            // (4 segments, index 2 → 0.5), y = 0.5 centres it vertically, and size stays a fixed 1
            // by 16.
            AbsoluteLayout.SetLayoutBounds(separator,
                new Rectangle(1d / segmentCount * index, 0.5, 1, 16));
            AbsoluteLayout.SetLayoutFlags(separator, AbsoluteLayoutFlags.PositionProportional);
            _separators.Add(separator);
            _container.Children.Add(separator);
        }

        private void AddSelector()
        {
            // Zero-sized until the first selection animation moves it onto a segment.
            AbsoluteLayout.SetLayoutBounds(_selector, new Rectangle(0, 0, 0, 0));
            AbsoluteLayout.SetLayoutFlags(_selector, AbsoluteLayoutFlags.All);

            _container.Children.Add(_selector);
        }

        private void HandleSegmentsChange()
        {
            // A full rebuild: old segments, separators and the selector are all dropped before the
            // new list is laid out.
            _container.Children.Clear();
            _segments.Clear();
            _separators.Clear();

            if (Segments != null)
            {
                // Children are drawn in the order added, so separators go first, then the selector
                // over them, then the segments so their labels sit on top of the highlight.
                for (var index = 0; index < Segments.Count; index++)
                {
                    AddSeparator(index, Segments.Count);
                }

                AddSelector();

                for (var index = 0; index < Segments.Count; index++)
                {
                    var segmentText = Segments[index].ToString();

                    // AddSegment applies no text colour or font. Segments other than the previous
                    // and new selection keep the label style's look until a text colour or font
                    // property changes.
                    AddSegment(index, segmentText, Segments.Count);
                }
                // Keeps the old index across a rebuild. If it equals Count, SetSelectedSegment's
                // Count > SelectedIndex check makes the call change nothing.
                var selectedSegmentIndex = Math.Min(SelectedIndex, Segments.Count);
                if (SelectedItem != null)
                {
                    // IndexOf returns the first match, or -1 when the item is not in the new list.
                    selectedSegmentIndex = Segments.IndexOf(SelectedItem);
                }
                SetSelectedSegment(selectedSegmentIndex);
            }
            else
            {
                // With no segments the selection is reset. Setting SelectedItem to null re-enters
                // HandleSelectedItemChange, which returns at once because Segments is null.
                SelectedIndex = 0;
                SelectedItem = null;
            }
        }

        private void HandleSelectedItemChange()
        {
            if (Segments == null)
            {
                return;
            }

            // A null item maps to the first segment. An item not in Segments gives -1, and
            // SetSelectedSegment(-1) nulls SelectedItem. That re-enters here as null, so with a
            // non-empty list the first segment ends up selected.
            var index = SelectedItem != null ? Segments.IndexOf(SelectedItem) : 0;

            // Stops re-entry: SetSelectedSegment updates SelectedIndex before it assigns
            // SelectedItem, so the nested call finds the indexes equal and returns.
            if (SelectedIndex != index)
            {
                SetSelectedSegment(index);
            }
        }

        private void HandleSelectorColorChange() => _selector.BackgroundColor = SelectorColor;

        private void HandleSelectorBorderRadiusChange()
        {
            _selector.BorderRadius = SelectorBorderRadius;
        }

        private void HandleSeparatorColorChange()
        {
            foreach (var separator in _separators)
            {
                separator.Color = SeparatorColor;
            }
        }

        private void HandleTextColorChange()
        {
            for (var index = 0; index < _segments.Count; index++)
            {
                var segment = _segments[index];

                SetTextColor(segment, index == SelectedIndex);
            }
        }

        private void HandleTextFontFamilyChange()
        {
            for (var index = 0; index < _segments.Count; index++)
            {
                var segment = _segments[index];

                SetTextFontFamily(segment, index == SelectedIndex);
            }
        }

        /// <summary>
        /// Keeps colour, font and the accessibility Selected trait in step, so screen readers
        /// report the same segment that is highlighted.
        /// </summary>
        private void SetSegmentSelected(ClickableContentView segment, bool isSelected)
        {
            SetTextColor(segment, isSelected);
            SetTextFontFamily(segment, isSelected);

            // set accessibility
            AccessibilityEffect.SetTraits(
                segment,
                isSelected ? AccessibleTrait.Button | AccessibleTrait.Selected : AccessibleTrait.Button);
        }

        /// <summary>
        /// Command target for taps, so the index arrives boxed as the segment's
        /// ClickedCommandParameter; it is also called directly with an int.
        /// </summary>
        private void SetSelectedSegment(object boxedIndex)
        {
            var previousIndex = SelectedIndex;
            var previousItem = SelectedItem;
            var index = (int)boxedIndex;
            // Assigned before SelectedItem because setting SelectedItem re-enters
            // HandleSelectedItemChange, which compares against SelectedIndex.
            SelectedIndex = index;
            if (Segments != null && Segments.Count > SelectedIndex)
            {
                // An index of -1 clears SelectedItem but skips the selector move and restyling
                // below.
                SelectedItem = SelectedIndex < 0 ? null : Segments[SelectedIndex];
                if (SelectedIndex >= 0 && SelectedIndex < _segments.Count)
                {
                    AnimateViewInAbsoluteLayout(_selector, _segments[SelectedIndex], ANIMATION_TIME, Easing.Linear);
                    // previousIndex may refer to a segment of the list from before a rebuild, so
                    // it is range-checked against the current segments.
                    if (previousIndex >= 0 && previousIndex < _segments.Count)
                    {
                        SetSegmentSelected(_segments[previousIndex], false);
                    }
                    SetSegmentSelected(_segments[SelectedIndex], true);
                }
            }
            // Compared by reference, so the event fires only when a different object becomes
            // selected, including a change to or from null.
            if (previousItem != SelectedItem)
            {
                OnSelectedItemChanged?.Invoke(SelectedItem);
            }
        }

        /// <summary>
        /// AddSegment always wraps a UILabel, so the type check passes for every segment this class
        /// creates.
        /// </summary>
        private void SetTextColor(UIContentView segment, bool isSelected)
        {
            if (segment.Content is UILabel label)
            {
                label.TextColor = isSelected ? SelectedTextColor : UnselectedTextColor;
            }
        }

        private void SetTextFontFamily(UIContentView segment, bool isSelected)
        {
            if (segment.Content is UILabel label)
            {
                label.FontFamily = isSelected ? SelectedTextFontFamily : UnselectedTextFontFamily;
            }
        }

        private async void AnimateViewInAbsoluteLayout(UIContentView view, ClickableContentView button,
             uint time, Easing easing = null)
        {
            try
            {
                // Proportional bounds, reapplied after the animation so the selector keeps
                // following the segment on later layout passes.
                var rectAbsolute = AbsoluteLayout.GetLayoutBounds(button);
                // Current on-screen rectangle of the segment, used as the LayoutTo target.
                var selectedTabBounds = button.Bounds;

                // Cancels a radius animation left over from a previous selection before a new one
                // starts under the same name.
                view.AbortAnimation(RADIUS_ANIMATION_NAME);

                // Radius and position animate in parallel. The radius goes from the selector's
                // current value to this control's own BorderRadius, not to SelectorBorderRadius.
                await Task.WhenAll(
                    RadiusTo(view, view.BorderRadius, BorderRadius, (c) => view.BorderRadius = c, time),
                    view.LayoutTo(selectedTabBounds, time, easing));

                // LayoutTo only sets Bounds directly. Without these proportional bounds the next
                // layout pass would put the selector back at its old rectangle, including one that
                // is still zero-sized.
                AbsoluteLayout.SetLayoutBounds(view, rectAbsolute);
                AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
            }
            catch (Exception)
            {
                // The method is async void, so an exception is caught here instead of reaching the
                // caller, and any radius animation still running is stopped.
                view.AbortAnimation(RADIUS_ANIMATION_NAME);
            }
        }

        public delegate void ItemSelectionChanged(object selectedItem);

        public event ItemSelectionChanged OnSelectedItemChanged;

        Task<bool> RadiusTo(UIContentView self, double fromRadius, double toRadius, Action<double> callback, uint length, Easing easing = null)
        {
            // Linear interpolation over the animation's 0–1 progress: from 0 to 8, t = 0.5 gives
            // 4.
            Func<double, double> transform = (t) => fromRadius + t * (toRadius - fromRadius);
            return RadiusAnimation(self, RADIUS_ANIMATION_NAME, transform, callback, length, easing);
        }

        Task<bool> RadiusAnimation(UIContentView element, string name, Func<double, double> transform, Action<double> callback, uint length, Easing easing)
        {
            easing = easing ?? Easing.Linear;
            var taskCompletionSource = new TaskCompletionSource<bool>();

            // Ticks every 16 ms for the given length. The finished callback completes the task
            // with the animation's finished flag, so WhenAll in AnimateViewInAbsoluteLayout can
            // await it.
            element.Animate<double>(name, transform, callback, 16, length, easing, (v, c) => taskCompletionSource.SetResult(c));

            return taskCompletionSource.Task;
        }
    }
}
