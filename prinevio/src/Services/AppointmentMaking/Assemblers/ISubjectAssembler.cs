/*
 * Maps a single subject transfer object into the Subject model.
 */
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public interface ISubjectAssembler
    {
        Subject To(SubjectDto source);
    }
}
