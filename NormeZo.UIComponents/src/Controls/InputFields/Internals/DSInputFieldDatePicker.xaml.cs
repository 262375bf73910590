/*
 * DatePicker subclass that adds no behavior; its constructor is empty.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Controls.InputFields.Internals
{
    class DSInputFieldDatePicker : DatePicker
    {
        public DSInputFieldDatePicker()
        {

        }
    }
}
