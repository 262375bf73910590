/*
 * Pairs a cancellation reason's identifier with its display label.
 */
using System;

namespace prinevio.Sources.Model.AppointmentMaking.Data
{
    public class AppointmentCancelReason
    {
        public AppointmentCancelReason(long id, String label)
        {
            Id = id;
            Label = label;
        }

        public long Id { get; }

        public String Label { get;}
    }
}
