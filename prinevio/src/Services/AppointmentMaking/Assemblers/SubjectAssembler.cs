/*
 * Builds model Subject objects from SubjectDto, converting each nested sub-subject with the second
 * overload.
 */
using System.Linq;
using prinevio.Sources.Services.AppointmentMaking.Dto;

namespace prinevio.Sources.Services.AppointmentMaking.Assemblers
{
    public class SubjectAssembler : ISubjectAssembler
    {
        public Model.AppointmentMaking.Data.Subject To(SubjectDto source)
        {
            if (source == null) return null;
            
            return new Model.AppointmentMaking.Data.Subject(
                source.Code,
                source.Id,
                source.Label,
                source.SubSubjects?.Select(To).ToList()
            );
        }

        internal Model.AppointmentMaking.Data.SubSubject To(SubSubjectDto source)
        {
            if (source == null) return null;

            return new Model.AppointmentMaking.Data.SubSubject(
                source.Id,
                source.Label,
                source.Type,
                source.Order
            );
        }
    }
}
