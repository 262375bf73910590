using System;
using System.Linq;
using System.Threading.Tasks;
using Serilog;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SeldeTo.Core.Component.ExpandableActionSheet
{
    public partial class ExpandableActionSheet : ContentView
    {
        private static readonly ILogger Logger = Log.ForContext<ExpandableActionSheet>();
        private static Easing AnimationEasing = Easing.CubicOut;

        public ExpandableActionSheet()
        {
            InitializeComponent();

            // Command runs the async lambda without awaiting it, so the caller returns before the
            // animation ends. Use Opened or Closed to know when it has finished.
            Open = new Command(
                async () => {
                    await OpenExpandableContainer();
                });

            Close = new Command(
                async () => {
                    await CloseExpandableContainer();
                });
        }

        /// <summary>
        /// Triggered when the action sheet has become visible.
        /// </summary>
        public event Action Opened;

        /// <summary>
        /// Triggered when the action sheet has become invisible.
        /// </summary>
        public event Action Closed;

        /// <summary>
        /// Triggered when the action sheet is about to appear.
        /// </summary>
        public event Action Opening;

        /// <summary>
        /// Triggered when the action sheet is about to disappear.
        /// </summary>
        public event Action Closing;

        #region Bindable properties

        /// <summary>
        /// Gets the command to apply to open the action sheet.
        /// </summary>
        public Xamarin.Forms.Command Open { get; private set; }
        /// <summary>
        /// Gets the command to apply to close the action sheet.
        /// </summary>
        public Xamarin.Forms.Command Close { get; private set; }

        /// <summary>
        /// BindableProperty backing store for AnimationDuration.
        /// </summary>
        public static readonly BindableProperty AnimationDurationProperty = BindableProperty.Create(
            "AnimationDuration", typeof(double), typeof(ExpandableActionSheet), defaultValue: (double)350, defaultBindingMode: BindingMode.OneWay);
        public double AnimationDuration { get { return (double)GetValue(AnimationDurationProperty); } set { SetValue(AnimationDurationProperty, value); } }


        /// <summary>
        /// Backing store for IosEnableResizeWithKeyboard.
        /// </summary>
        public static readonly BindableProperty IosEnableResizeWithKeyboardProperty = BindableProperty.Create(
            "IosEnableResizeWithKeyboard", typeof(bool), typeof(ExpandableActionSheet), defaultValue: true, defaultBindingMode: BindingMode.OneWay);
        public bool IosEnableResizeWithKeyboard { get { return (bool)GetValue(IosEnableResizeWithKeyboardProperty); } set { SetValue(IosEnableResizeWithKeyboardProperty, value); } }


        /// <summary>
        /// BindableProperty backing store for MaxWidth.
        /// </summary>
        public static readonly BindableProperty MaxWidthProperty = BindableProperty.Create(
            "MaxWidth", typeof(double), typeof(ExpandableActionSheet), defaultValue: (double)-1, defaultBindingMode: BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) => {
                (bindable as ExpandableActionSheet).ExpandableContainer.WidthRequest = (double)newValue;
                (bindable as ExpandableActionSheet).ExpandableContainer.HorizontalOptions = ((double)newValue == -1 ? LayoutOptions.FillAndExpand : LayoutOptions.Center);
            });

        /// <summary>
        /// Gets or sets the max width  to apply to the action sheet. Default to FillAndExpand
        /// </summary>
        /// <value>The max width .</value>
        public double MaxWidth { get { return (double)GetValue(MaxWidthProperty); } set { SetValue(MaxWidthProperty, value); } }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the content view of the expandable container.
        /// </summary>
        /// <value>The expandable content view.</value>
        public View ExpandableContentView
        {
            get
            {
                // Returns null while no content has been set.
                return ExpandableContainer.Children.Count > 0 ? ExpandableContainer.Children[0] : null;
            }
            set
            {
                ExpandableContainer.Children.Clear();
                // Only one child is kept, and setting new content replaces the old.
                ExpandableContainer.Children.Add(value);

                // Reset child gesture recognizers.
                // Prevent contentView from closing the container when tapped.
                ExpandableContainer.GestureRecognizers.Clear();
                // The recognizer is rebuilt on every set because Clear removed it. Its empty
                // handler only absorbs the tap.
                ExpandableContainer.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => HandleOnExpandableContentViewTapped()) });
            }
        }

        #endregion

        #region Private methods

        private async Task OpenExpandableContainer()
        {
            // Lets wait the next context switch to be sure everything is setup for the container opening.
            await Task.Yield();

            // Opening while already visible does nothing, so repeated Open commands don't restart
            // the animation. IsVisible turns true before the first await, so a second call during
            // the animation is also ignored.
            if (!IsVisible)
            {
                Opening?.Invoke();

                try
                {
                    IsVisible = true;
                    // The container starts pushed down by its own height, so it sits just below
                    // its resting place and slides up into view.
                    ExpandableContainer.TranslationY = ExpandableContainer.Height;

                    // A zero or negative duration skips animation and jumps to the final state.
                    // The value is truncated to whole milliseconds, so 350.9 becomes 350.
                    if (AnimationDuration > 0)
                        await Task.WhenAll(
                            this.FadeTo(1, (uint)AnimationDuration, AnimationEasing),
                            ExpandableContainer.TranslateTo(0, 0, (uint)AnimationDuration, AnimationEasing));
                    else
                    {
                        Opacity = 1;
                        ExpandableContainer.TranslationY = 0;
                    }

                    // Opened is raised only after the animation completes. If an exception is
                    // caught below, Opening has fired but Opened never does.
                    Opened?.Invoke();
                }
                catch (Exception e)
                {
                    // Only the message is logged. The sheet may be left visible and partly
                    // animated.
                    Logger.Warning("Open action sheet cause exception : {0}", e.Message);
                }
            }
        }

        private async Task CloseExpandableContainer()
        {
            // Closing while already hidden does nothing, and no Closing or Closed events are
            // raised.
            if(IsVisible)
            {
                Closing?.Invoke(); 

                try
                {
                    ExpandableContainer.TranslationY = 0;

                    if (AnimationDuration > 0)
                        await Task.WhenAll(
                            ExpandableContainer.TranslateTo(0, ExpandableContainer.Height, (uint)AnimationDuration, AnimationEasing),
                            this.FadeTo(0, (uint)AnimationDuration, AnimationEasing));
                    else
                    {
                        ExpandableContainer.TranslationY = ExpandableContainer.Height;
                        Opacity = 0;
                    }
                    // Hiding happens only after the fade and slide finish, so the backdrop and
                    // panel stay visible for the whole closing animation.
                    IsVisible = false;

                    Closed?.Invoke();
                }
                catch (Exception e)
                {
                    // Closing has already fired here, but Closed is not raised.
                    Logger.Warning("Close action sheet cause exception : {0}", e.Message);
                }
            }
        }

        /// <summary>
        /// This is async void because it is wired as a XAML Tapped handler. Exceptions raised in
        /// the Closing or Closed handlers are not caught here.
        /// </summary>
        private async void HandleOnCloseExpandableContainer(object sender, EventArgs e)
        {
            await CloseExpandableContainer();
        }

        private void HandleOnExpandableContentViewTapped()
        {
            // Intentionaly left blank.
        }

        #endregion
    }
}
