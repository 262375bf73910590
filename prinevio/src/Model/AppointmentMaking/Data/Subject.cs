/*
 * An immutable appointment subject that lists its sub-subjects.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class Subject
    {
        public string Code { get; }
        public long Id { get; }
        public string Label { get; }
        public List<SubSubject> SubSubjects { get; }

        public Subject(string code, long id, string label, List<SubSubject> subSubjects)
        {
            Code = code;
            Id = id;
            Label = label;
            // The list is stored as given and may be null or empty;
            // AppointmentRequest.GetSubSubject relies on its first entry.
            SubSubjects = subSubjects;
        }
    }
}
