/*
 * Groups the parameters into three sections: URLs, services and messages.
 */
namespace SeldeTo.Core.Services.Obvenex.Dto
{
	public interface IObvenexParamsDto
	{
		IObvenexParamsUrlsDto Urls { get; set; }
		IObvenexParamsServicesDto Services { get; set; }
		IObvenexParamsMessagesDto Messages { get; set; }
	}
}
