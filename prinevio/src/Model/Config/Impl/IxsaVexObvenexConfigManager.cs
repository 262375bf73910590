/*
 * Exposes fetched configuration parameters as change-notifying properties. ParseConfig overrides
 * the base hook and copies service switches, store links, message values and log settings from the
 * DTO into those properties. Every property setter writes into one private ConfigData and raises a
 * change notification only when the new value differs from the stored one. Reading a property
 * before any parse returns whatever a fresh ConfigData holds.
 */
using SeldeTo.Core.Config;
using SeldeTo.Core.Config.Impl;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Obvenex;
using prinevio.Sources.Services.Config.Obvenex.Dto;
using SeldeTo.Core.Services.Obvenex.Dto;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Model.Config.Impl
{
    /// <summary>
    /// Implements IAppConfigManager on top of AbstractObvenexConfigManager; the typed params
    /// service taken by the constructor fixes the DTO type ParseConfig works with.
    /// </summary>
    public class IxsaVexObvenexConfigManager : AbstractObvenexConfigManager, IAppConfigManager
    {
        /// <summary>
        /// Backing store shared by every property below; it is never reassigned in this class, only
        /// changed field by field.
        /// </summary>
        private ConfigData _cfg = new ConfigData();

        /// <summary>
        /// The generic argument ties the service to IxsaVexObvenexParamsDto, the same type
        /// ParseConfig casts its input to.
        /// </summary>
        public IxsaVexObvenexConfigManager(IObvenexParamsService<IxsaVexObvenexParamsDto> paramsService) : base(paramsService)
        {
        }

        /// <summary>
        /// Assigns through the public setters rather than _cfg, so listeners hear about each value
        /// that actually changed and unchanged values stay silent.
        /// </summary>
        protected override void ParseConfig(IObvenexParamsDto data)
        {
            // The as-cast yields null for any other DTO type, and the first dereference below then
            // throws NullReferenceException; the same happens if Services, Urls or Messages is
            // null.
            var dto = data as IxsaVexObvenexParamsDto;

            // Order within this block doesn't matter: each setter touches only its own ConfigData
            // field and raises only its own notification.
            IsStatusUpdateWithEvents = dto.Services.IsStatusUpdateWithEvents.AsBool();
            IsStatusUpdateOpen = dto.Services.IsStatusUpdateOpen.AsBool();
            IsAgenciesOpen = dto.Services.IsAgenciesOpen.AsBool();
            IsAllocationRequestOpen = dto.Services.IsAllocationRequestOpen.AsBool();
            IsCompensationOpen = dto.Services.IsCompensationOpen.AsBool();
            IsStatusUpdateCalendarOpen = dto.Services.IsStatusUpdateCalendarOpen.AsBool();
            IsAttestationOpen = dto.Services.IsAttestationOpen.AsBool();
            IsUploadOpen = dto.Services.IsUploadOpen.AsBool();
            IsUploadNewStatusCountOpen = dto.Services.IsUploadNewStatusCountOpen.AsBool();
            IsAgentOpen = dto.Services.IsAgentOpen.AsBool();
            IsPaymentsAndDebtsOpen = dto.Services.IsPaymentsAndDebtsOpen.AsBool();
            IsStatusChangeOpen = dto.Services.IsStatusChangeOpen.AsBool();
            IsMailOpen = dto.Services.IsMailOpen.AsBool();
            IsUnreadMailCountOpen = dto.Services.IsUnreadMailCountOpen.AsBool();
            IsLoginIdSaveAuthorized = dto.Services.IsLoginIdSaveAuthorized.AsBool();

            // Links and message values are copied as they arrive, with no parsing or checking in
            // this class.
            AppStoreLink = dto.Urls.AppStoreLink;
            AppStoreRatingLink = dto.Urls.AppStoreRatingLink;
            MessageBody = dto.Messages.MessageBody;
            EventAppPromoPercentage = dto.Messages.EventAppPromoPercentage;
            MyOffersAppPromoPercentage = dto.Messages.MyOffersAppPromoPercentage;
            MyOffersAppPromoPercentage = dto.Messages.MyOffersAppPromoPercentage;
            StatusUpdateCalendarLocalNotificationDate = dto.Messages.StatusUpdateCalendarLocalNotificationDate;
            // A new LogConfigData is built on every parse, so whether a notification fires depends
            // on LogConfigData.Equals in the setter, not on reference identity alone.
            LogConfig = new LogConfigData(dto.Messages.LogLevel, dto.Messages.LogMaxLines);
        }

        /// <summary>
        /// The comparison is exact double equality, so 0.1 against 0.1000001 counts as a change and
        /// notifies; EventAppPromoPercentage behaves the same way.
        /// </summary>
        public double MyOffersAppPromoPercentage
        {
            get { return _cfg.MyOffersAppPromoPercentage; }
            set
            {
                if (value != _cfg.MyOffersAppPromoPercentage)
                {
                    _cfg.MyOffersAppPromoPercentage = value;
                    OnPropertyChanged(nameof(MyOffersAppPromoPercentage));
                }
            }
        }

        public double EventAppPromoPercentage
        {
            get { return _cfg.EventAppPromoPercentage; }
            set
            {
                if (value != _cfg.EventAppPromoPercentage)
                {
                    _cfg.EventAppPromoPercentage = value;
                    OnPropertyChanged(nameof(EventAppPromoPercentage));
                }
            }
        }

        /// <summary>
        /// String != compares by value, so assigning an equal string held in another instance
        /// raises nothing, while null to empty does count as a change.
        /// </summary>
        public string MessageBody
        {
            get { return _cfg.MessageBody; }
            set
            {
                if (value != _cfg.MessageBody)
                {
                    _cfg.MessageBody = value;
                    OnPropertyChanged(nameof(MessageBody));
                }
            }
        }

        /// <summary>
        /// Notifies under the name "Urls" rather than "AppStoreLink", so a binding or handler must
        /// watch for "Urls" to react to this property.
        /// </summary>
        public string AppStoreLink
        {
            get { return _cfg.AppStoreLink; }
            set
            {
                if (value != _cfg.AppStoreLink)
                {
                    _cfg.AppStoreLink = value;
                    OnPropertyChanged("Urls");
                }
            }
        }

        /// <summary>
        /// Likewise notifies under "UrlsRating", not under the property's own name.
        /// </summary>
        public string AppStoreRatingLink
        {
            get { return _cfg.AppStoreRatingLink; }
            set
            {
                if (value != _cfg.AppStoreRatingLink)
                {
                    _cfg.AppStoreRatingLink = value;
                    OnPropertyChanged("UrlsRating");
                }
            }
        }

        /// <summary>
        /// The boolean switches below share one shape: read from _cfg and, on a differing write,
        /// store and notify via nameof, which keeps the notified name in step if a property is
        /// renamed.
        /// </summary>
        public bool IsStatusUpdateWithEvents
        {
            get { return _cfg.IsStatusUpdateWithEvents; }
            set
            {
                if (value != _cfg.IsStatusUpdateWithEvents)
                {
                    _cfg.IsStatusUpdateWithEvents = value;
                    OnPropertyChanged(nameof(IsStatusUpdateWithEvents));
                }
            }
        }

        public bool IsStatusUpdateOpen
        {
            get { return _cfg.IsStatusUpdateOpen; }
            set
            {
                if (value != _cfg.IsStatusUpdateOpen)
                {
                    _cfg.IsStatusUpdateOpen = value;
                    OnPropertyChanged(nameof(IsStatusUpdateOpen));
                }
            }
        }

        public bool IsAllocationRequestOpen
        {
            get { return _cfg.IsAllocationRequestOpen; }
            set
            {
                if (value != _cfg.IsAllocationRequestOpen)
                {
                    _cfg.IsAllocationRequestOpen = value;
                    OnPropertyChanged(nameof(IsAllocationRequestOpen));
                }
            }
        }

        public bool IsCompensationOpen
        {
            get { return _cfg.IsCompensationOpen; }
            set
            {
                if (value != _cfg.IsCompensationOpen)
                {
                    _cfg.IsCompensationOpen = value;
                    OnPropertyChanged(nameof(IsCompensationOpen));
                }
            }
        }

        public bool IsAgenciesOpen
        {
            get { return _cfg.IsAgenciesOpen; }
            set
            {
                if (value != _cfg.IsAgenciesOpen)
                {
                    _cfg.IsAgenciesOpen = value;
                    OnPropertyChanged(nameof(IsAgenciesOpen));
                }
            }
        }

        public bool IsStatusUpdateCalendarOpen
        {
            get { return _cfg.IsStatusUpdateCalendarOpen; }
            set
            {
                if (value != _cfg.IsStatusUpdateCalendarOpen)
                {
                    _cfg.IsStatusUpdateCalendarOpen = value;
                    OnPropertyChanged(nameof(IsStatusUpdateCalendarOpen));
                }
            }
        }

        public bool IsAttestationOpen
        {
            get { return _cfg.IsAttestationOpen; }
            set
            {
                if (value != _cfg.IsAttestationOpen)
                {
                    _cfg.IsAttestationOpen = value;
                    OnPropertyChanged(nameof(IsAttestationOpen));
                }
            }
        }

        public bool IsUploadOpen
        {
            get { return _cfg.IsUploadOpen; }
            set
            {
                if (value != _cfg.IsUploadOpen)
                {
                    _cfg.IsUploadOpen = value;
                    OnPropertyChanged(nameof(IsUploadOpen));
                }
            }
        }

        public bool IsUploadNewStatusCountOpen
        {
            get { return _cfg.IsUploadNewStatusCountOpen; }
            set
            {
                if (value != _cfg.IsUploadNewStatusCountOpen)
                {
                    _cfg.IsUploadNewStatusCountOpen = value;
                    OnPropertyChanged(nameof(IsUploadNewStatusCountOpen));
                }
            }
        }

        public bool IsAgentOpen
        {
            get { return _cfg.IsAgentOpen; }
            set
            {
                if (value != _cfg.IsAgentOpen)
                {
                    _cfg.IsAgentOpen = value;
                    OnPropertyChanged(nameof(IsAgentOpen));
                }
            }
        }

        public bool IsPaymentsAndDebtsOpen
        {
            get { return _cfg.IsPaymentsAndDebtsOpen; }
            set
            {
                if (value != _cfg.IsPaymentsAndDebtsOpen)
                {
                    _cfg.IsPaymentsAndDebtsOpen = value;
                    OnPropertyChanged(nameof(IsPaymentsAndDebtsOpen));
                }
            }
        }

        public bool IsStatusChangeOpen
        {
            get { return _cfg.IsStatusChangeOpen; }
            set
            {
                if (value != _cfg.IsStatusChangeOpen)
                {
                    _cfg.IsStatusChangeOpen = value;
                    OnPropertyChanged(nameof(IsStatusChangeOpen));
                }
            }
        }

        public bool IsMailOpen
        {
            get { return _cfg.IsMailOpen; }
            set
            {
                if (value != _cfg.IsMailOpen)
                {
                    _cfg.IsMailOpen = value;
                    OnPropertyChanged(nameof(IsMailOpen));
                }
            }
        }

        public bool IsUnreadMailCountOpen
        {
            get { return _cfg.IsUnreadMailCountOpen; }
            set
            {
                if (value != _cfg.IsUnreadMailCountOpen)
                {
                    _cfg.IsUnreadMailCountOpen = value;
                    OnPropertyChanged(nameof(IsUnreadMailCountOpen));
                }
            }
        }

        /// <summary>
        /// Nullable, so the comparison is lifted: null against false counts as a change and
        /// notifies, while null to null does not.
        /// </summary>
        public bool? IsLoginIdSaveAuthorized
        {
            get { return _cfg.IsLoginIdSaveAuthorized; }
            set
            {
                if (value != _cfg.IsLoginIdSaveAuthorized)
                {
                    _cfg.IsLoginIdSaveAuthorized = value;
                    OnPropertyChanged(nameof(IsLoginIdSaveAuthorized));
                }
            }
        }

        /// <summary>
        /// Kept as a raw string; no date parsing happens here, so whatever format the DTO carries
        /// is stored unchanged.
        /// </summary>
        public string StatusUpdateCalendarLocalNotificationDate
        {
            get { return _cfg.StatusUpdateCalendarLocalNotificationDate; }
            set
            {
                if (value != _cfg.StatusUpdateCalendarLocalNotificationDate)
                {
                    _cfg.StatusUpdateCalendarLocalNotificationDate = value;
                    OnPropertyChanged(nameof(StatusUpdateCalendarLocalNotificationDate));
                }
            }
        }

        public LogConfigData LogConfig
        {
            get { return _cfg.LogConfig; }
            set
            {
                // A null assignment is ignored and leaves the previous log config in place;
                // otherwise LogConfigData.Equals decides, so two instances with the same values
                // count as unchanged only if that type defines value equality.
                if (value != null && !value.Equals(_cfg.LogConfig))
                {
                    _cfg.LogConfig = value;
                    OnPropertyChanged(nameof(LogConfig));
                }
            }
        }
    }
}
