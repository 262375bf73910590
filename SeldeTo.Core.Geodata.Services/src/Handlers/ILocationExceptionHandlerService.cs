using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Geodata.Services.Handlers
{
	public interface ILocationExceptionHandlerService
	{
		/// <summary>
		/// Tells the user about a failed location request and reports what they chose.
		/// </summary>
		Task<HandleGPSStatusEnum> HandleGPSException(Exception exception);
	}
}
