/*
 * Reduces an access DTO to a boolean, treating a missing DTO as no access.
 */
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
	public interface IHasAccessAssembler
	{
		bool To(HasAccessDto source);
	}
	
	public class HasAccessAssembler : IHasAccessAssembler
	{
		public bool To(HasAccessDto source)
		{
			return source != null && source.HasAccess;
		}
	}
}
