/*
 * Converts a whole sequence of appointment transfer objects into a sequence of Appointment models
 * in one call.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface IAppointmentAssembler
    {
        IEnumerable<Appointment> To(IEnumerable<AppointmentDto> source);
    }
}
