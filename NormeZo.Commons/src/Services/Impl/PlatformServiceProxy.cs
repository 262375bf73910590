using Xamarin.Forms;

namespace NormeZo.Commons.Services.Impl
{
    /// <summary>
    /// Static access to a platform implementation registered in the Xamarin.Forms
    /// DependencyService (its global instance).
    /// </summary>
    public class PlatformServiceProxy<T> where T : class
    {
        public static T Current => DependencyService.Get<T>();
    }
}
