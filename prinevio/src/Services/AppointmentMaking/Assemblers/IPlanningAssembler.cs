/*
 * Expands one planning transfer object into a list of Planning models, so a single response can
 * yield several entries.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface IPlanningAssembler
    {
        List<Planning> FromDto(PlanningDto dto);
    }
}
