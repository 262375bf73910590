/*
 * Plain Map subclass; its empty constructor adds no behaviour.
 */
using Xamarin.Forms.Maps;

namespace prinevio.Sources.Pages.Component
{
    public class CustomMap : Map
    {
        public CustomMap()
        {
        }
    }
}
