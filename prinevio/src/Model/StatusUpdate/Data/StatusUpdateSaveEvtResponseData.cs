/*
 * Converts the save-event response transfer object into the model the app acts on. Messages, dates
 * and error collections are copied directly, and the confirmation goes through
 * StatusUpdateConfirmationData.FromDto. The two status values are translated from transfer enums
 * to model enums by switch statements that match case by name. An unrecognised save status becomes
 * ERR_INTERNAL, while an unrecognised update status leaves StatusUpdateState at its default. A
 * null transfer object gives null.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using prinevio.Sources.Services.StatusUpdate.Commons.Enum;

namespace prinevio.Sources.Model.StatusUpdate.Data
{
    public class StatusUpdateSaveEvtResponseData
    {
        /// <summary>
        /// Status of the service's response.
        /// </summary>
        public StatusUpdateSaveState Status { get; set; }

        /// <summary>
        /// Only the second switch in FromDto sets this property. When the transfer value matches
        /// none of the four handled cases, it keeps the enum's default value.
        /// </summary>
        public StatusUpdateState StatusUpdateState { get; set; }

        public DateTime StatusUpdateDate { get; set; }

        /// <summary>
        /// Error message from the service.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// The last available date to update the declaration status.
        /// </summary>
        /// <value>The end date.</value>
        public DateTime MaxStatusChangeDate { get; set; }

        /// <summary>
        /// The error collections are copied by reference from the transfer object and are null
        /// whenever the transfer holds null.
        /// </summary>
        public List<string> IncoherenceErrors { get; set; }

        public Dictionary<string, string> ValidationErrors { get; set; }

        /// <summary>
        /// Confirmation page data
        /// </summary>
        /// <value>The confirmation data.</value>
        public StatusUpdateConfirmationData Confirmation { get; set; }

        public static StatusUpdateSaveEvtResponseData FromDto(StatusUpdateSaveEvtResponseDto dto)
        {
            if (dto != null)
            {
                StatusUpdateSaveEvtResponseData data = new StatusUpdateSaveEvtResponseData()
                {
                    ErrorMessage = dto.ErrorMessage,
                    MaxStatusChangeDate = dto.MaxStatusChangeDate,
                    StatusUpdateDate = dto.StatusUpdateDate,
                    IncoherenceErrors = dto.IncoherenceErrors,
                    ValidationErrors = dto.ValidationErrors,
                    Confirmation = StatusUpdateConfirmationData.FromDto(dto.Confirmation)
                };

                // Each case maps a transfer value to the model value of the same name, so the two
                // enums need not share numeric values.
                switch ((StatusUpdateSaveStateDto)dto.Status)
                {
                    case StatusUpdateSaveStateDto.ERR_AUTH:
                        data.Status = StatusUpdateSaveState.ERR_AUTH;
                        break;
                    case StatusUpdateSaveStateDto.ERR_DATA_INCOHERENCE:
                        data.Status = StatusUpdateSaveState.ERR_DATA_INCOHERENCE;
                        break;
                    case StatusUpdateSaveStateDto.ERR_DATA_VALIDATION:
                        data.Status = StatusUpdateSaveState.ERR_DATA_VALIDATION;
                        break;
                    case StatusUpdateSaveStateDto.ERR_INTERNAL:
                        data.Status = StatusUpdateSaveState.ERR_INTERNAL;
                        break;
                    case StatusUpdateSaveStateDto.ERR_SERVICE_CLOSED:
                        data.Status = StatusUpdateSaveState.ERR_SERVICE_CLOSED;
                        break;
                    case StatusUpdateSaveStateDto.ERR_UPDATE_ALREADY_DONE:
                        data.Status = StatusUpdateSaveState.ERR_UPDATE_ALREADY_DONE;
                        break;
                    case StatusUpdateSaveStateDto.ERR_MIGRATED_ACCOUNT:
                        data.Status = StatusUpdateSaveState.ERR_MIGRATED_ACCOUNT;
                        break;
                    case StatusUpdateSaveStateDto.ERR_TOO_MANY_ATTEMPT:
                        data.Status = StatusUpdateSaveState.ERR_TOO_MANY_ATTEMPT;
                        break;
                    case StatusUpdateSaveStateDto.ERR_STATUS_UPDATE_IMPOSSIBLE:
                        data.Status = StatusUpdateSaveState.ERR_STATUS_UPDATE_IMPOSSIBLE;
                        break;
                    case StatusUpdateSaveStateDto.OK:
                        data.Status = StatusUpdateSaveState.OK;
                        break;
                    // Any status outside the named cases is reported as an internal error, so the
                    // caller sees a failure rather than OK.
                    default:
                        data.Status = StatusUpdateSaveState.ERR_INTERNAL;
                        break;

                }

                // This switch has no default branch. A value outside these four leaves
                // StatusUpdateState unassigned, which means it holds its enum default.
                switch (dto.StatusUpdate)
                {
                    case StatusUpdateUpdatedStatusDto.UPDATE:
                        data.StatusUpdateState = StatusUpdateState.UPDATE;
                        break;
                    case StatusUpdateUpdatedStatusDto.DONE:
                        data.StatusUpdateState = StatusUpdateState.DONE;
                        break;
                    case StatusUpdateUpdatedStatusDto.CLOSE:
                        data.StatusUpdateState = StatusUpdateState.CLOSE;
                        break;
                    case StatusUpdateUpdatedStatusDto.UNKNOWN:
                        data.StatusUpdateState = StatusUpdateState.UNKNOW;
                        break;
                }

                return data;
            }
            return null;
        }
    }
}
