/*
 * Internal calls to trigger a button click and request a new measure.
 */
namespace NormeZo.UIComponents.Controls.Internals
{
    internal interface IButtonRendererAccess
    {
        void Clicked();

        void RequestNewMeasure();
    }
}
