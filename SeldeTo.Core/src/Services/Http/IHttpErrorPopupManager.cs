using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Http
{
	/// <summary>
	/// Defines the use of a popup showing by the <see cref="IHttpExceptionHandlerManager"/>
	/// </summary>
	public interface IHttpErrorPopupManager
	{
		/// <summary>
		/// Shows the popup.
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="showCancelButton"></param>
		/// <returns>Returns true if the retry button is clicked.</returns>
		Task<bool> ShowErrorPopup(Exception ex, bool showCancelButton);
	}
}
