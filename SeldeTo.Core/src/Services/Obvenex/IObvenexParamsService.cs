/*
 * Fetches all parameters. The generic form hides the untyped GetAllParams with a typed one, so
 * implementers provide both.
 */
using SeldeTo.Core.Services.Obvenex.Dto;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Obvenex
{
	public interface IObvenexParamsService
	{
		Task<IObvenexParamsDto> GetAllParams();
	}

	public interface IObvenexParamsService<TDto> : IObvenexParamsService
		where TDto : IObvenexParamsDto
	{
		new Task<TDto> GetAllParams();
	}
}
