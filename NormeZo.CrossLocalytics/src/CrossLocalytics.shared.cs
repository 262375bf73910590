using System;
using System.Diagnostics.CodeAnalysis;

namespace NormeZo.CrossLocalytics
{
	/// <summary>
	/// Cross localytics.
	/// </summary>
  public static class CrossLocalytics
  {
	static Lazy<ILocalyticsService> _locatyticsService = new Lazy<ILocalyticsService> (CreateLocalyticsService, System.Threading.LazyThreadSafetyMode.PublicationOnly);

	/// <summary>
	/// Gets the //Localytics instance.
	/// </summary>
	/// <value>The localytics.</value>
	public static ILocalyticsService Localytics
	{
		get => Instance(_locatyticsService);
		}

	/// <summary>
	/// Creates the //Localytics. - C# allows for factory methods in the shared codebase
	/// </summary>
	/// <returns>The //Localytics.</returns>
	static ILocalyticsService CreateLocalyticsService()
	{
		#if PORTABLE
			return null;
		#else
		
		return new LocalyticsService();
		#endif
	}

	static T Instance<T>(Lazy<T> lazy) where T:class
	{
		var value = lazy.Value;
		if (value == null)
		{
			throw NotImplementedInReferenceAssembly();
		}
		return value;
	}

	/// <summary>
	/// Not implemented in reference assembly.
	/// </summary>
	/// <returns>The implemented in reference assembly.</returns>
	internal static Exception NotImplementedInReferenceAssembly()
	{
		return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
	}

  }
}
