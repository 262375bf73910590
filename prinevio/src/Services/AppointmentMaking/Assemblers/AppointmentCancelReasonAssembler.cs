/*
 * Maps cancel-reason DTOs to model objects carrying their id and label.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
	public interface IAppointmentCancelReasonAssembler
	{
		ICollection<AppointmentCancelReason> To(IEnumerable<AppointmentCancelReasonDto> source);
		AppointmentCancelReason To(AppointmentCancelReasonDto source);
	}
	
	
	public class AppointmentCancelReasonAssembler : IAppointmentCancelReasonAssembler
	{
		/// <summary>
		/// A null sequence yields null, not an empty collection; otherwise every DTO is mapped and
		/// returned as an immutable list, so callers cannot add to it.
		/// </summary>
		public 
		ICollection<AppointmentCancelReason> To(IEnumerable<AppointmentCancelReasonDto> source)
		{
			if (source == null)
			{
				return null;
			}
			return source.Select(To).ToImmutableList();
		}
		
		public 
		AppointmentCancelReason To(AppointmentCancelReasonDto source)
		=>
			new AppointmentCancelReason(source.Id, source.Label);
	}
}
