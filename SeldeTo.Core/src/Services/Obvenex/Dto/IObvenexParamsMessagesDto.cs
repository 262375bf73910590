namespace SeldeTo.Core.Services.Obvenex.Dto
{
	/// <summary>
	/// Remote messages and settings; each application's DTO gives its own.
	/// </summary>
	public interface IObvenexParamsMessagesDto
	{
	}
}
