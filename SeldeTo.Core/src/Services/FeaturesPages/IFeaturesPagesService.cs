namespace SeldeTo.Core.Services.FeaturesPages
{
	/// <summary>
	/// Defines the functions to register or to get a feature for a given page.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public interface IFeaturesPagesService<T>
	{
		/// <summary>
		/// Registers a feature for a given page key.
		/// </summary>
		/// <param name="pageKey"></param>
		/// <param name="feature"></param>
		void Register(string pageKey, T feature);

		/// <summary>
		/// Gets a feature for a given page key. Returns null if the page is not registered.
		/// </summary>
		/// <param name="pageKey"></param>
		T GetFeatureForPage(string pageKey);
	}
}
