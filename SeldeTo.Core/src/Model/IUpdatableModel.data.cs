/*
 * Adds a read-only Data value of type TData to IUpdatableModel<TStatus>.
 */
using NormeZo.Commons.Interface;

namespace SeldeTo.Core.Model
{
	public interface IUpdatableModel<TStatus, TData> : IUpdatableModel<TStatus>
	{
		TData Data { get; }
	}
}
