/*
 * Plain container for the list of status-change entries plus counts and dates. It holds no logic,
 * and StatusChanges is null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class StatusChangesInformationsData
    {
        public List<IStatusChangeData> StatusChanges { get; set; }
        public int NbStatusChangesPending { get; set; }
        public DateTime RegisterDate { get; set; }
        public DateTime CancelDate { get; set; }
        public DateTime LastUpdateDate { get; set; }
        public string LastMediaUpdate { get; set; }
        public double NbDayAbsenceTaken { get; set; }
    }
}
