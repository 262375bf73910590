/*
 * Lazily resolves the platform IViewTagService through DependencyService and caches it statically;
 * a null lookup result is not cached, so later reads retry.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.ViewTags
{
    public class ViewTagService
    {
        private static IViewTagService _platformService;

        public static IViewTagService Current
        {
            get
            {
                if (_platformService == null)
                {
                    _platformService = DependencyService.Get<IViewTagService>();
                }

                return _platformService;
            }
        }
    }
}
