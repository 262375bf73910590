namespace SeldeTo.Core.Services.Obvenex.Dto
{
	/// <summary>
	/// Remote switches of the services; each application's DTO gives its own.
	/// </summary>
	public interface IObvenexParamsServicesDto
	{
	}
}
