/*
 * Holds the timing and easing settings shared by popup animations and leaves four steps to
 * subclasses: prepare, appear, disappear and dispose. Each step receives the animated view and its
 * hosting page. The type converters let the durations and easings be set from text values.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Component.PopupPages.Animations.Converters;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.PopupPages.Animations
{
    public abstract class BaseAnimation : IPageAnimation
    {
        /// <summary>
        /// Both the in and out durations start from this value, so a subclass that sets neither
        /// animates equally in both directions.
        /// </summary>
        private const uint DEFAULT_DURATION = 250;

        [TypeConverter(typeof(UIntTypeConverter))]
        public uint DurationIn { get; set; } = DEFAULT_DURATION;

        [TypeConverter(typeof(UIntTypeConverter))]
        public uint DurationOut { get; set; } = DEFAULT_DURATION;

        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing EasingIn { get; set; } = Easing.Linear;

        [TypeConverter(typeof(EasingTypeConverter))]
        public Easing EasingOut { get; set; } = Easing.Linear;

        public abstract void Preparing(View content, Page page);

        public abstract Task Appearing(View content, Page page);

        public abstract Task Disappearing(View content, Page page);

        public abstract void Disposing(View content, Page page);
    }
}
