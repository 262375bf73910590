/*
 * Internal call that passes a touchable content view a hit flag.
 */
namespace NormeZo.UIComponents.Views.ContentViews
{
    internal interface IInternalTouchableContentView
    {
        void HitView(bool hitView);
    }
}
