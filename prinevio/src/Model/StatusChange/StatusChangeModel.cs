/*
 * Fetches the status-change summary from the service and turns it into view data. It copies the
 * header dates and absence count, builds one item per status-change key through the factory, flags
 * and counts pending items, and sorts the list by label. A null response yields null, and a null
 * or empty key list leaves StatusChanges unassigned and NbStatusChangesPending untouched. Saving
 * passes the declaration straight to the service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.StatusChange;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange
{
    public class StatusChangeModel : PeModelBase, IStatusChangeModel
    {
        private readonly IStatusChangeService _statusChangeService;

        protected StatusChangeDataFactory _statusChangeDatafactory = new StatusChangeDataFactory();

        public StatusChangeModel(IStatusChangeService statusChangeService)
        {
            _statusChangeService = statusChangeService;
        }

        public async Task<StatusChangesInformationsData> GetStatusChanges()
        {
            var statusChangeList = await _statusChangeService.GetStatusChanges();

            if (statusChangeList != null)
            {
                var data = new StatusChangesInformationsData()
                {
                    CancelDate = statusChangeList.CancelDate,
                    LastMediaUpdate = statusChangeList.LastMediaUpdate,
                    LastUpdateDate = statusChangeList.LastUpdateDate,
                    NbDayAbsenceTaken = statusChangeList.NbDayAbsenceAlreadyTaken,
                    RegisterDate = statusChangeList.RegisterDate,
                };

                LoadAndSortStatusChange(statusChangeList, data);
                return data;

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Keys for which the factory returns null are dropped and not counted as pending, so
        /// NbStatusChangesPending counts only listed items. For example, three keys with two
        /// pending, where the factory returns null for one pending key, give two items and a count
        /// of one.
        /// </summary>
        private void LoadAndSortStatusChange(StatusChangeDto statusChangeList, StatusChangesInformationsData data)
        {
            if (statusChangeList.StatusChanges != null && statusChangeList.StatusChanges.Count > 0)
            {
                // The capacity is only a size hint; the list can end up shorter when the factory
                // skips keys.
                data.StatusChanges = new List<IStatusChangeData>(statusChangeList.StatusChanges.Count);
                foreach (string statusChangeKey in statusChangeList.StatusChanges)
                {
                    bool isPending = IsPending(statusChangeKey, statusChangeList);
                    var statusChange = _statusChangeDatafactory.create(statusChangeKey, isPending, statusChangeList);
                    if (statusChange != null)
                    {
                        if (isPending)
                        {
                            data.NbStatusChangesPending++;
                        }

                        data.StatusChanges.Add(statusChange);
                    }
                }

                // Sorting happens after all items are added, so neither the factory's output order
                // nor the DTO's key order affects what is displayed.
                data.StatusChanges.Sort((a, b) => a.ListItemLabel.CompareTo(b.ListItemLabel));
            }
        }

        public async Task SaveStatusChangeDeclaration(IStatusChangeEvent declaration)
        {
            await _statusChangeService.SaveStatusChangeDeclaration(declaration);
        }

        private static bool IsPending(string statusChangeKey, StatusChangeDto dto)
        {
            // A null pending list means no key is pending.
            return dto.StatusChangesPending != null && dto.StatusChangesPending.Contains(statusChangeKey);
        }
    }
}
