/*
 * A single async yes-or-no question, whose answer comes back as a bool.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Session
{
	public interface IBasicUserEndSessionQuestion
	{
		Task<bool> Ask();
	}
}
