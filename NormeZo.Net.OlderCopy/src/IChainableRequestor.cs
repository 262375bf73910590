/*
 * A requestor that exposes a settable next requestor for chaining.
 */
namespace NormeZo.Net
{
	public interface IChainableRequestor : IRequestor
	{
        IRequestor NextRequestor { get; set; }
	}
}
