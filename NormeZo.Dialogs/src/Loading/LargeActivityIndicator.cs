/*
 * Declares an ActivityIndicator subclass that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace NormeZo.Dialogs.Loading
{
    public class LargeActivityIndicator : ActivityIndicator
    {
        public LargeActivityIndicator()
        {
        }
    }
}
