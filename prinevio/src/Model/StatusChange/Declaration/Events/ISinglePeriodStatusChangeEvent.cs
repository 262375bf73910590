/*
 * Status change event covering one period, with start and end as get-only ValidableField<DateTime>
 * objects.
 */
using prinevio.Sources.Model.Form.Fields;
using System;

namespace prinevio.Sources.Model.StatusChange.Declaration.Events
{
    public interface ISinglePeriodStatusChangeEvent : IStatusChangeEvent
    {
        ValidableField<DateTime> StartDate { get; }
        ValidableField<DateTime> EndDate { get; }
    }
}
