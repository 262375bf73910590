/*
 * Plain values shown on the summary step; any field an entry does not fill, such as EndDate when
 * there is no end date, keeps its type default.
 */
using System;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class StatusChangeSummaryData
    {
        public StatusChangeAnswerState IsLookingForAJob { get; set; }
        public string DeclarationTitle { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public StatusChangeContractType ContractType { get; set; }
        public StatusChangeWorkTime WorkTime { get; set; }
    }
}
