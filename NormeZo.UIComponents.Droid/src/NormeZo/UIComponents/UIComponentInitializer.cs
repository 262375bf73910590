/*
 * Init only takes NativeDynamicViewManager's type and does nothing else at run time.
 */
using NormeZo.UIComponents.Droid.Views.DynamicViews;

namespace NormeZo.UIComponents
{
    public static class UIComponentInitializer
    {
        public static void Init()
        {
            var type = typeof(NativeDynamicViewManager);
        }
    }
}
