using System.Windows.Input;
using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// Stack layout that reacts to touches: a touch runs TouchDownCommand, then on release
    /// TouchUpCommand (with TouchUpCommandParameter) and TouchEndCommand; while pressed, and when
    /// IsUpdateItemColor, the platform paints it SelectedItemColor instead of NormalItemColor.
    /// Here a tap comes from a TapGestureRecognizer, for a Forms platform without the renderer.
    /// </summary>
    public class ZaltevanGestureView : ZaltevanStackLayout
    {
        public static readonly BindableProperty TouchDownCommandProperty =
            BindableProperty.Create(nameof(TouchDownCommand), typeof(ICommand), typeof(ZaltevanGestureView), null);

        public static readonly BindableProperty TouchUpCommandProperty =
            BindableProperty.Create(nameof(TouchUpCommand), typeof(ICommand), typeof(ZaltevanGestureView), null);

        public static readonly BindableProperty TouchUpCommandParameterProperty =
            BindableProperty.Create(nameof(TouchUpCommandParameter), typeof(object), typeof(ZaltevanGestureView), null);

        public static readonly BindableProperty TouchEndCommandProperty =
            BindableProperty.Create(nameof(TouchEndCommand), typeof(ICommand), typeof(ZaltevanGestureView), null);

        /// <summary>
        /// SendTapped runs commands only while both this and IsEnabled are true; this defaults to
        /// true.
        /// </summary>
        public static readonly BindableProperty IsTouchEnabledProperty =
            BindableProperty.Create(nameof(IsTouchEnabled), typeof(bool), typeof(ZaltevanGestureView), true);

        /// <summary>
        /// Defaults to true; neither colour below is read by the shown code.
        /// </summary>
        public static readonly BindableProperty IsUpdateItemColorProperty =
            BindableProperty.Create(nameof(IsUpdateItemColor), typeof(bool), typeof(ZaltevanGestureView), true);

        /// <summary>
        /// Both item colours stay Color.Default until set.
        /// </summary>
        public static readonly BindableProperty NormalItemColorProperty =
            BindableProperty.Create(nameof(NormalItemColor), typeof(Color), typeof(ZaltevanGestureView), Color.Default);

        public static readonly BindableProperty SelectedItemColorProperty =
            BindableProperty.Create(nameof(SelectedItemColor), typeof(Color), typeof(ZaltevanGestureView), Color.Default);

        public static readonly BindableProperty IsLinkProperty =
            BindableProperty.Create(nameof(IsLink), typeof(bool), typeof(ZaltevanGestureView), false);

        public ZaltevanGestureView()
        {
            // A tap stands for a whole touch: down, up and end all run at once in SendTapped, so
            // there is no pressed interval between them.
            GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(SendTapped) });
        }

        public ICommand TouchDownCommand
        {
            get => (ICommand)GetValue(TouchDownCommandProperty);
            set => SetValue(TouchDownCommandProperty, value);
        }

        public ICommand TouchUpCommand
        {
            get => (ICommand)GetValue(TouchUpCommandProperty);
            set => SetValue(TouchUpCommandProperty, value);
        }

        public object TouchUpCommandParameter
        {
            get => GetValue(TouchUpCommandParameterProperty);
            set => SetValue(TouchUpCommandParameterProperty, value);
        }

        public ICommand TouchEndCommand
        {
            get => (ICommand)GetValue(TouchEndCommandProperty);
            set => SetValue(TouchEndCommandProperty, value);
        }

        public bool IsTouchEnabled
        {
            get => (bool)GetValue(IsTouchEnabledProperty);
            set => SetValue(IsTouchEnabledProperty, value);
        }

        public bool IsUpdateItemColor
        {
            get => (bool)GetValue(IsUpdateItemColorProperty);
            set => SetValue(IsUpdateItemColorProperty, value);
        }

        public Color NormalItemColor
        {
            get => (Color)GetValue(NormalItemColorProperty);
            set => SetValue(NormalItemColorProperty, value);
        }

        public Color SelectedItemColor
        {
            get => (Color)GetValue(SelectedItemColorProperty);
            set => SetValue(SelectedItemColorProperty, value);
        }

        public bool IsLink
        {
            get => (bool)GetValue(IsLinkProperty);
            set => SetValue(IsLinkProperty, value);
        }

        /// <summary>
        /// A touch and its release; nothing happens while touches are disabled.
        /// </summary>
        public void SendTapped()
        {
            // Either flag being false silences all three commands, not just one.
            if (!IsTouchEnabled || !IsEnabled)
                return;

            // Fixed order: down, up, end. Only TouchUp gets TouchUpCommandParameter; the other two
            // always get null. A command that is null or cannot execute is skipped without
            // stopping the others.
            Execute(TouchDownCommand, null);
            Execute(TouchUpCommand, TouchUpCommandParameter);
            Execute(TouchEndCommand, null);
        }

        static void Execute(ICommand command, object parameter)
        {
            // The null-conditional yields null for a missing command, and comparing to true treats
            // that as false.
            if (command?.CanExecute(parameter) == true)
                command.Execute(parameter);
        }
    }
}
