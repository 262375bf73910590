/*
 * Turns received cancel reason transfer objects into a collection of models, the same collection
 * type that the cancel reason action sheet's Show method takes.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface IAppointmentCancelReasonAssembler
    {
        ICollection<AppointmentCancelReason> To(IEnumerable<AppointmentCancelReasonDto> source);
    }
}
