/*
 * Moves a popup's content with translation only. The content is hidden first. When it appears, it
 * is placed one page width or height away on the PositionIn side and then slid to zero. When it
 * disappears, it slides off toward PositionOut. Disposing resets both translations to zero.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.PopupPages.Animations
{
    /// <summary>
    /// Slides the view in from one side of the page and out to a side, by default the bottom.
    /// </summary>
    public class MoveAnimation : BaseAnimation
    {
        public MoveAnimationOptions PositionIn { get; set; } = MoveAnimationOptions.Bottom;

        public MoveAnimationOptions PositionOut { get; set; } = MoveAnimationOptions.Bottom;

        /// <summary>
        /// The page has no size yet, so the view is only hidden until it appears.
        /// </summary>
        public override void Preparing(View content, Page page)
        {
            if (content != null)
            {
                content.Opacity = 0;
            }
        }

        public override Task Appearing(View content, Page page)
        {
            if (content == null)
            {
                return Task.CompletedTask;
            }

            // Opacity is restored only after the view has been moved off the page, so it does not
            // show at its resting place before it slides in.
            var offset = GetOffset(PositionIn, page);
            content.TranslationX = offset.X;
            content.TranslationY = offset.Y;
            content.Opacity = 1;

            return content.TranslateTo(0, 0, DurationIn, EasingIn);
        }

        public override Task Disappearing(View content, Page page)
        {
            if (content == null)
            {
                return Task.CompletedTask;
            }

            var offset = GetOffset(PositionOut, page);

            return content.TranslateTo(offset.X, offset.Y, DurationOut, EasingOut);
        }

        public override void Disposing(View content, Page page)
        {
            if (content != null)
            {
                content.TranslationX = 0;
                content.TranslationY = 0;
            }
        }

        /// <summary>
        /// The offsets are the full page size, which puts the view past the page edge: on a page
        /// 400 wide, Left gives (-400, 0). Every value other than Left, Right or Top falls to the
        /// default, and the view moves down by page.Height.
        /// </summary>
        private static Point GetOffset(MoveAnimationOptions position, Page page)
        {
            switch (position)
            {
                case MoveAnimationOptions.Left:
                    return new Point(-page.Width, 0);
                case MoveAnimationOptions.Right:
                    return new Point(page.Width, 0);
                case MoveAnimationOptions.Top:
                    return new Point(0, -page.Height);
                default:
                    return new Point(0, page.Height);
            }
        }
    }
}
