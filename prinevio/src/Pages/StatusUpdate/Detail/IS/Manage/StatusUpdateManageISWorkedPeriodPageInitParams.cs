/*
 * A plain settable property bag grouping one work-period declaration event with its declaration,
 * an observable collection of such events, a callback that takes an event and returns an int, a
 * help text and title, a modification flag and a period count.
 */
using System;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.IS.Manage
{
    public class StatusUpdateManageISWorkedPeriodPageInitParams
    {
        public WorkPeriodDeclarationEvent DeclarationEvent { get; set; }
        public IUserStatusDeclaration Declaration { get; set; }
        public ObservableDeclarationEventCollection<WorkPeriodDeclarationEvent> DeclarationEvents { get; set; }
        public Func<WorkPeriodDeclarationEvent, int> SubmitDelegate { get; set; }
        public string Help { get; set; }
        public string HelpTitle { get; set; }
        public bool IsModification { get; set; }
        public int PeriodCount { get; set; }
    }
}
