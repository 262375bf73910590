/*
 * Page indicator that widens and fades in its selected layer when chosen. Select and Deselect flip
 * IsSelected at once and return an Animation that has not been started, so the caller must commit
 * it to play the change.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.DesignSystem;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IndicatorView : Grid
    {
        private const int DeselectedWidth = 12;

        public bool IsSelected { get; private set; }

        public IndicatorView()
        {
            InitializeComponent();
            WidthDefinition.Width = DeselectedWidth;
        }

        public Animation Select()
        {
            IsSelected = true;
            // Both children span the full 0..1 range, so opacity and width move together; at v =
            // 0.5 the width is 12 + 12 = 24, and it reaches 36 at the end.
            return new Animation
            {
                { 0, 1, new Animation(v => SelectedView.Opacity = v, 0, 1) },
                { 0, 1, new Animation(v => WidthDefinition.Width = DeselectedWidth + 24d * v, 0, 1) }
            };
        }

        public Animation Deselect()
        {
            IsSelected = false;
            // This mirrors Select: the width shrinks from 36 back to 12 while SelectedView fades
            // out.
            return new Animation
            {
                { 0, 1, new Animation(v => SelectedView.Opacity = 1 - v, 0, 1) },
                { 0, 1, new Animation(v => WidthDefinition.Width = DeselectedWidth + 24d * (1 - v), 0, 1) }
            };
        }
    }
}
