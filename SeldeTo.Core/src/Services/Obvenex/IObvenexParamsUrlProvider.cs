/*
 * Exposes one read-only URL string for the parameters.
 */
namespace SeldeTo.Core.Services.Obvenex
{
	public interface IObvenexParamsUrlProvider
	{
		string ObvenexParamsUrl { get; }
	}
}
