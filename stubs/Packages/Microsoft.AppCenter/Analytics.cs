// Stand-in for Microsoft.AppCenter.Analytics: Analytics.SetEnabledAsync, recorded like the rest (see AppCenter.cs).
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Analytics
{
	public static class Analytics
	{
		public static Task SetEnabledAsync(bool enabled)
		{
			AppCenter.Record("Analytics enabled: " + enabled);
			return Task.FromResult(0);
		}
	}
}
