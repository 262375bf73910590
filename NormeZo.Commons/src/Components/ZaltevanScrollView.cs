using Xamarin.Forms;

namespace NormeZo.Commons.Components
{
    /// <summary>
    /// ScrollView the user cannot scroll while LockScroll is set.
    /// </summary>
    public class ZaltevanScrollView : ScrollView
    {
        public static readonly BindableProperty LockScrollProperty =
            BindableProperty.Create(nameof(LockScroll), typeof(bool), typeof(ZaltevanScrollView), false);

        public bool LockScroll
        {
            get => (bool)GetValue(LockScrollProperty);
            set => SetValue(LockScrollProperty, value);
        }
    }
}
