/*
 * Updatable model holding the list of status update periods, a flag for new calendar dates, and a
 * lookup of the first available period for a date.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.StatusUpdate.Data;
using SeldeTo.Core.Model;

namespace prinevio.Sources.Model.StatusUpdate
{
    public interface IStatusUpdatePeriod : IUpdatableModel<ModelStatus>
    {
        List<StatusUpdatePeriodData> AllPeriod { get; set; }

        bool HasNewDateInCalendar { get; set; }

        StatusUpdatePeriodData GetFirstPeriodAvailable(DateTime date);
    }
}
