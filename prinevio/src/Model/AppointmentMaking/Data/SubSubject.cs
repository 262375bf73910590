/*
 * An immutable sub-subject of an appointment subject, with an identifier, a label, a subject type
 * and a sort order.
 */
using prinevio.Sources.Model.AppointmentMaking.Enum;

namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class SubSubject
    {
        public long Id { get; }
        public string Label { get; }
        public SubjectType Type { get; }
        public int Order { get; }

        public SubSubject(long id, string label, SubjectType type, int order)
        {
            Id = id;
            Label = label;
            Type = type;
            Order = order;
        }
    }
}
