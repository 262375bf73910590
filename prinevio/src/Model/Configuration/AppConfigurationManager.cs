/*
 * Holds the application's remote configuration: store and help links, messages, log settings,
 * version bounds and a set of feature switches. An IConfigurationProvider is handed this instance
 * in ApplyConfiguration to fill it. Each setter raises ConfigurationChanged with its own property
 * name, and only when the value actually changes. Update requests are coalesced: AsyncUpdate hands
 * every caller the same task while a refresh is in flight. The refresh moves Status to OK or
 * UNAVAILABLE and raises ConfigStatusChanged on each transition, while IsDirty and IsUpdatePending
 * decide whether NeedsConfigurationUpdate asks for another refresh.
 */
using prinevio.Configuration.Sources.Constants;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using prinevio.Sources.Services.Configuration;
using SeldeTo.Core.Services.Version;
using NormeZo.LoggerFacade;
using SeldeTo.Core.Services.Logging;

namespace prinevio.Sources.Model.Configuration
{
	public class AppConfigurationManager : PeUpdatableModelBase<ConfigurationStatus>, IAppConfigurationManager, ISettableConfiguration
	{
		#region need static definition https://softwareengineering.stackexchange.com/questions/312197/benefits-of-structured-logging-vs-basic-logging

		private static readonly ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<AppConfigurationManager>();
		#endregion
		
		private readonly IConfigurationProvider _configurationProvider;
		/// <summary>
		/// Task of the refresh in flight, or of the last one once it has completed; null before the
		/// first AsyncUpdate call.
		/// </summary>
		private TaskCompletionSource<object> _updateTcs;
		private string _storeRatingUrl;
		private string _appEvenementsStoreUrl;
		private string _appMesOffresStoreUrl;
		private string _appMesOffresSuggestionsUrl;
		private string _prdvlVisioHelpPdfUrl;
		private string _prdvlAppVisioName;
		private string _supportEmailParameter;

		private string _actualizationCalendarUpdateDate;

		/// <summary>
		/// Guards creation of _updateTcs and the start of a refresh.
		/// </summary>
		private readonly object _updateMutex = new object();

		public AppConfigurationManager(IConfigurationProvider configurationProvider)
		{
			// Starts dirty so that NeedsConfigurationUpdate requests a first refresh whatever the
			// initial Status is.
			IsDirty = true;
			IsUpdatePending = false;
			_configurationProvider = configurationProvider;
			// Defaults are set before any refresh, so the log settings and support email are
			// usable while the configuration is still unavailable.
			InitializeDefaultConfiguration();
		}

		public event EventHandler ConfigStatusChanged;
		public event System.ComponentModel.PropertyChangedEventHandler ConfigurationChanged;

		public bool IsConfigurationAvailable()
		{
			return Status == ConfigurationStatus.OK;
		}
		public bool IsConfigurationUnavailable()
		{
			return Status == ConfigurationStatus.UNAVAILABLE;
		}

		/// <summary>
		/// True when the configuration was never loaded or is marked dirty, and no refresh is
		/// running. A failed refresh leaves IsDirty true, so once IsUpdatePending drops back to
		/// false this returns true again and another attempt is requested.
		/// </summary>
		public bool NeedsConfigurationUpdate()
		{
			return (Status == ConfigurationStatus.NOT_INITIALIZED || IsDirty) && !IsUpdatePending;
		}

		/// <summary>
		/// Hides the base Status so that only this class can set it. The setter raises
		/// ConfigStatusChanged only on a real change, so repeated OK results from successive
		/// refreshes raise nothing.
		/// </summary>
		public new ConfigurationStatus Status
		{
			get => base.Status;
			private set
			{
				if (value != base.Status)
				{
					base.Status = value;
					ConfigStatusChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		internal override Task AsyncUpdate()
		{
			// A new refresh starts only when none exists or the previous one has finished; callers
			// arriving in between all receive the pending task.
			if (_updateTcs == null || _updateTcs.Task.IsCompleted)
			{
				lock (_updateMutex)
				{
					// on considère la config updatée qu'une fois le retour fait par l'activateur de command : sinon
					// l'activateur reçoit la bonne valeur du IsUpdatePending et DirtyState mais l'UI est faux
					// de ce fait il prend le résultat de la méthode UpdateCommand un tour d'UI trop tôt
					// le tour d'UI correct est précisément le tour d'UI de la méthode Compteur_Clicked de l'UI
					// (qui fixe dirty et pending aux valeurs erronnées), puisque via ce tour d'UI l'activateur accède
					// enfin aux bonnes valeurs
					_updateTcs = new TaskCompletionSource<object>();
					// The continuation completes the shared task whatever the outcome.
					// AsyncInternalUpdate reports failure through Status rather than by throwing,
					// so awaiting callers must check IsConfigurationAvailable.
					AsyncInternalUpdate().ContinueWith(x => _updateTcs.TrySetResult(null));
				}
			}

			return _updateTcs.Task;
		}


        /// <summary>
        /// Marks the update pending for its whole duration and clears IsDirty only on success;
        /// NeedsConfigurationUpdate relies on these flags.
        /// </summary>
        async Task AsyncInternalUpdate()
        {
            IsUpdatePending = true;
            try
            {
	            await _configurationProvider.ApplyConfiguration(this);
                // Status is set before IsDirty is cleared, so a ConfigStatusChanged handler
                // running on the OK transition still sees IsDirty and IsUpdatePending true.
                Status = ConfigurationStatus.OK;
                IsDirty = false;
            }
            catch (Exception e)
            {
                Logger.Error("cannot update", e);
                // Only Status changes on failure; values already set, including any set before the
                // exception, stay in place.
                Status = ConfigurationStatus.UNAVAILABLE;
            }
            IsUpdatePending = false;
        }

		#region raise N.E events section
		/// <summary>
		/// CallerMemberName fills in the calling property's name, so a change to StoreRatingUrl is
		/// raised as "StoreRatingUrl".
		/// </summary>
		private void OnConfigurationChanged([CallerMemberName] string propertyName = null)
		{
			ConfigurationChanged?.Invoke(this,
									new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Only the log configuration and the support email get defaults; every other string starts
		/// null and every switch false until the provider sets it.
		/// </summary>
		private void InitializeDefaultConfiguration()
		{
			_logConfiguration = new LogConfigData(EnvironmentConstants.LOG_MINIMUM_LEVEL, EnvironmentConstants.LOG_CRYPTO_MAXLINES);
			_supportEmailParameter = EnvironmentConstants.DEFAULT_SUPPORT_EMAIL;
		}

		#endregion

		#region properties

		#region string section
		public string StoreRatingUrl
		{
			get => _storeRatingUrl;
			set
			{
				// Strings are compared by value, so assigning an equal string raises no event; the
				// other properties follow the same pattern.
				if (_storeRatingUrl != value)
				{
					_storeRatingUrl = value;
					OnConfigurationChanged();
				}
			}
		}

		public string AppEvenementsStoreUrl
		{
			get => _appEvenementsStoreUrl;
			set
			{
				if(_appEvenementsStoreUrl != value)
				{
					_appEvenementsStoreUrl = value;
					OnConfigurationChanged();
				}
			}
		}

		public string AppMesOffresStoreUrl
		{
			get => _appMesOffresStoreUrl;
			set
			{
				if (_appMesOffresStoreUrl != value)
				{
					_appMesOffresStoreUrl = value;
					OnConfigurationChanged();
				}
			}
		}

		public string AppMesOffresSuggestionsUrl
		{
			get => _appMesOffresSuggestionsUrl;
			set
			{
				if(_appMesOffresSuggestionsUrl != value)
				{
					_appMesOffresSuggestionsUrl = value;
					OnConfigurationChanged();
				}
			}
		}

		public string PrdvlVisioHelpPdfUrl
		{
			get => _prdvlVisioHelpPdfUrl;
			set
			{
				if (_prdvlVisioHelpPdfUrl != value)
				{
					_prdvlVisioHelpPdfUrl = value;
					OnConfigurationChanged();
				}
			}
		}

		public string PrdvlAppVisioName
		{
			get => _prdvlAppVisioName;
			set
			{
				if (_prdvlAppVisioName != value)
				{
					_prdvlAppVisioName = value;
					OnConfigurationChanged();
				}
			}
		}

		public string SupportEmailParameter
		{
			get => _supportEmailParameter;
			set
			{
				if(_supportEmailParameter != value)
				{
					_supportEmailParameter = value;
					OnConfigurationChanged();
				}
			}
		}

		public string ActualizationCalendarUpdateDate
		{
			get => _actualizationCalendarUpdateDate;
			set
			{
				if (_actualizationCalendarUpdateDate != value)
				{
					_actualizationCalendarUpdateDate = value;
					OnConfigurationChanged();
				}
			}
		}
		#endregion

		private LogConfigData _logConfiguration;
		public LogConfigData LogConfig
		{
			get => _logConfiguration;
			set
			{
				// A null value is ignored and keeps the current log configuration; change
				// detection relies on LogConfigData.Equals.
				if(value != null && !value.Equals(_logConfiguration))
				{
					_logConfiguration = value;
					OnConfigurationChanged();
				}
			}
		}

		private AppVersionBounds _appVersionBounds;
		public AppVersionBounds AppVersionBounds
		{
			get => _appVersionBounds;

			set
			{
				// Null is ignored, as for LogConfig, so setting null never clears bounds already
				// loaded.
				if (value != null && !value.Equals(_appVersionBounds))
				{
					_appVersionBounds = value;
					OnConfigurationChanged();
				}
			}
		}

		#region string section
		private string _homePageMessage;
		public string HomePageMessage
		{
			get => _homePageMessage;
			set
			{
				if(_homePageMessage != value)
				{
					_homePageMessage = value;
					OnConfigurationChanged();
				}
			}
		}

		private string _actuInfoBodyMessage;
		public string ActuInfoBodyMessage
		{
			get => _actuInfoBodyMessage;
			set
			{
				if(_actuInfoBodyMessage != value)
				{
					_actuInfoBodyMessage = value;
					OnConfigurationChanged();
				}
			}
		}

		private string _actuInfoTitleMessage;
		public string ActuInfoTitleMessage
		{
			get => _actuInfoTitleMessage;
			set
			{
				if (_actuInfoTitleMessage != value)
				{
					_actuInfoTitleMessage = value;
					OnConfigurationChanged();
				}
			}
		}
		#endregion

		#region bool section

		private bool _isStatusUpdateOpen;
		public bool IsStatusUpdateOpen
		{
			get => _isStatusUpdateOpen;
			set
			{
				if(_isStatusUpdateOpen != value)
				{
					_isStatusUpdateOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isAgenciesOpen;
		public bool IsAgenciesOpen
		{
			get => _isAgenciesOpen;
			set
			{
				if(_isAgenciesOpen != value)
				{
					_isAgenciesOpen = value;
					OnConfigurationChanged();
				}
			}
		}
		
		private bool _isCompensationOpen;
		/// <summary>
		/// This is the switch that UserCompensation.GetDriverStatus checks first to report the
		/// compensation model as DISABLED.
		/// </summary>
		public bool IsCompensationOpen
		{
			get => _isCompensationOpen;
			set
			{
				if (_isCompensationOpen != value)
				{
					_isCompensationOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isStatusUpdateCalendarOpen;
		public bool IsStatusUpdateCalendarOpen
		{
			get => _isStatusUpdateCalendarOpen;
			set
			{
				if(_isStatusUpdateCalendarOpen != value)
				{
					_isStatusUpdateCalendarOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isAttestationsOpen;
		public bool IsAttestationsOpen
		{
			get => _isAttestationsOpen;
			set
			{
				if(_isAttestationsOpen != value)
				{
					_isAttestationsOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isUploadOpen;
		public bool IsUploadOpen
		{
			get => _isUploadOpen;
			set
			{
				if(_isUploadOpen != value)
				{
					_isUploadOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isUnreadDocumentsCountOpen;
		public bool IsUnreadDocumentsCountOpen
		{
			get => _isUnreadDocumentsCountOpen;
			set
			{
				if(_isUnreadDocumentsCountOpen != value)
				{
					_isUnreadDocumentsCountOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isAdviserOpen;
		public bool IsAdviserOpen
		{
			get => _isAdviserOpen;
			set
			{
				if(_isAdviserOpen != value)
				{
					_isAdviserOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isPaymentsAndDebtsOpen;
		public bool IsPaymentsAndDebtsOpen
		{
			get => _isPaymentsAndDebtsOpen;
			set
			{
				if(_isPaymentsAndDebtsOpen != value)
				{
					_isPaymentsAndDebtsOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isAppointmentMakingOpen;
		public bool IsAppointmentMakingOpen
		{
			get => _isAppointmentMakingOpen;
			set
			{
				if(_isAppointmentMakingOpen != value)
				{
					_isAppointmentMakingOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isStatusChangeOpen;
		public bool IsStatusChangeOpen
		{
			get => _isStatusChangeOpen;
			set
			{
				if (_isStatusChangeOpen != value)
				{
					_isStatusChangeOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isMailOpen;
		public bool IsMailOpen
		{
			get => _isMailOpen;
			set
			{
				if (_isMailOpen != value)
				{
					_isMailOpen = value;
					OnConfigurationChanged();
				}
			}
		}
		
		private bool _isBackToWorkSimulatorOpen;
		public bool IsBackToWorkSimulatorOpen
		{
			get => _isBackToWorkSimulatorOpen;
			set
			{
				if (_isBackToWorkSimulatorOpen != value)
				{
					_isBackToWorkSimulatorOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isUnreadMailCountOpen;
		public bool IsUnreadMailCountOpen
		{
			get => _isUnreadMailCountOpen;
			set
			{
				if(_isUnreadMailCountOpen != value)
				{
					_isUnreadMailCountOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isAllocationRequestOpen;
		public bool IsAllocationRequestOpen
		{
			get => _isAllocationRequestOpen;
			set
			{
				if(_isAllocationRequestOpen != value)
				{
					_isAllocationRequestOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isValterenOpen;
		public bool IsValterenOpen
		{
			get => _isValterenOpen;
			set
			{
				if(_isValterenOpen != value)
				{
					_isValterenOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isActuInfoBlockOpen;
		public bool IsActuInfoBlockOpen
		{
			get => _isActuInfoBlockOpen;
			set
			{
				if(_isActuInfoBlockOpen != value)
				{
					_isActuInfoBlockOpen = value;
					OnConfigurationChanged();
				}
			}
		}
		#endregion

		#region Dac
		private bool _isDacOpen;
		/// <summary>
		/// Like the other switches, this reads false until a refresh sets it, and it stays false if
		/// refreshes fail before doing so.
		/// </summary>
		public bool IsDacOpen
		{
			get => _isDacOpen;
			set
			{
				if(_isDacOpen != value)
				{
					_isDacOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isDacLightOpen;
		public bool IsDacLightOpen
		{
			get => _isDacLightOpen;
			set
			{
				if(_isDacLightOpen != value)
				{
					_isDacLightOpen = value;
					OnConfigurationChanged();
				}
			}
		}

		private bool _isSuggestionsOpen;
		public bool IsSuggestionsOpen
		{
			get => _isSuggestionsOpen;
			set
			{
				if(_isSuggestionsOpen != value)
				{
					_isSuggestionsOpen = value;
					OnConfigurationChanged();
				}
			}
		}
		#endregion
        #endregion
    }
}
