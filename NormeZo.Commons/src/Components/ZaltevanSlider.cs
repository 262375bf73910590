/*
 * Extends the Xamarin.Forms slider so its continuous Value is tied to an integer index. When Step
 * is positive, each value change is rounded to the nearest multiple of Step and stored as
 * IndexValue. Setting IndexValue moves Value to Step times the index. The two directions feed each
 * other: a drag snaps the thumb to a multiple, and the loop stops once Value no longer changes.
 * ThumbImage and ProgressColor are only stored as bindable values here.
 */
using System;

using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    public class ZaltevanSlider : Slider
    {
        /// <summary>
        /// Default for Step; with any Step of zero or less, HandleOnValueChanged leaves value
        /// changes unsnapped.
        /// </summary>
        public const int STEP_DISABLED = -1;

        #region Binding's instances 

        /// <summary>
        /// The callback runs the IndexValue setter, so a binding update also moves the slider's
        /// Value.
        /// </summary>
        public static readonly BindableProperty IndexValueProperty =
            BindableProperty.Create(nameof(IndexValue), typeof(int), typeof(ZaltevanSlider), 0, BindingMode.TwoWay,
                                    propertyChanging: (bindable, oldValue, newValue)
                                    => ((ZaltevanSlider)bindable).IndexValue = (int)newValue);

        public static readonly BindableProperty StepProperty =
            BindableProperty.Create(nameof(Step), typeof(int), typeof(ZaltevanSlider), STEP_DISABLED, BindingMode.TwoWay,
                                    propertyChanging: (bindable, oldValue, newValue)
                                    => ((ZaltevanSlider)bindable).Step = (int)newValue);

        public static readonly BindableProperty ThumbImageProperty =
            BindableProperty.Create(nameof(ThumbImage), typeof(string), typeof(ZaltevanSlider), null, BindingMode.TwoWay,
                                    propertyChanging: (bindable, oldValue, newValue)
                                    => ((ZaltevanSlider)bindable).ThumbImage = (string)newValue);

        public static readonly BindableProperty ProgressColorProperty =
            BindableProperty.Create(nameof(ProgressColor), typeof(Color), typeof(ZaltevanSlider), Color.Default, BindingMode.TwoWay,
                                    propertyChanging: (bindable, oldValue, newValue)
                                    => ((ZaltevanSlider)bindable).ProgressColor = (Color)newValue);

        #endregion

        public ZaltevanSlider()
        {
            // Subscribed in the constructor so that drags are snapped from the first change.
            ValueChanged += HandleOnValueChanged;
        }

        #region Binding's property called in the initial configuration. Non-bindable properties has to be declared. 

        public int IndexValue
        {
            get { return (int)GetValue(IndexValueProperty); }
            set
            {
                // Value is updated before the index is stored, and the ValueChanged this raises
                // recomputes the same index from the snapped value.
                SetSliderValue(value);
                SetValue(IndexValueProperty, value);
            }
        }

        public int Step
        {
            get { return (int)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }

        public string ThumbImage
        {
            get { return (string)GetValue(ThumbImageProperty); }
            set { SetValue(ThumbImageProperty, value); }
        }

        public Color ProgressColor
        {
            get { return (Color)GetValue(ProgressColorProperty); }
            set { SetValue(ProgressColorProperty, value); }
        }

        #endregion

        private void SetSliderValue(int indexValue)
        {
            Value = Step * indexValue;
        }

        private void HandleOnValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (Step > 0)
            {
                // Math.Round rounds midpoints to even: with Step 10, a value of 37 gives index 4
                // and 25 gives 2. Assigning index 4 sets Value to 40, which raises one more change
                // that yields the same value and ends the loop.
                int indexValue = (int)Math.Round( (e.NewValue / Step) );
                IndexValue = indexValue;
            }
        }
    }
}
