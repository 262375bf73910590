/*
 * Strategy pairing an awaitable session check with a synchronous validity query.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Session
{
	public interface ISessionCheckStrategy
	{
		Task CheckSession();

		bool IsSessionValid();
	}
}
