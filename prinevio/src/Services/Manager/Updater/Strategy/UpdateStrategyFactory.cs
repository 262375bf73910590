/*
 * Builds model update strategies that each refresh a chosen subset of the application's models.
 * Create picks the models from flags, and the extension methods name common flag combinations. The
 * full-update path can refresh configuration first. It stops there when the version check then
 * reports that an update is required. Otherwise it refreshes the user session and the selected
 * models concurrently. The single-model path acts only on models in the chosen subset and is also
 * skipped when an update is required.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Version;
using SeldeTo.Core.Services.Version.Enum;
using prinevio.Sources.Model;
using prinevio.Sources.Model.Agency.Model;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Mail;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.Upload;
using ILogger = NormeZo.LoggerFacade.ILogger;
using Log = NormeZo.LoggerFacade.Log;

namespace prinevio.Sources.Services.Manager.Updater.Strategy
{
    public static class UpdateStrategyFactoryExtensions
    {
        /// <summary>
        /// Refreshes configuration only. The model list is empty, so every single-model request is
        /// ignored.
        /// </summary>
        public static IModelUpdateStrategy StrategyWithConfigOnly(this IUpdateStrategyFactory factory) {
            return factory.Create(
                withConfig: true, 
                withStatusUpdatePeriod: false, 
                withAgency: false, 
                withAllocationRequest: false,
                withCompensation: false, 
                withUserSession: false, 
                withMailbox: false,
                withUpload: false
            );
        }
        public static IModelUpdateStrategy StrategyWithFullUpdate(this IUpdateStrategyFactory factory) {
            return factory.Create(
                withConfig: true, 
                withStatusUpdatePeriod: true, 
                withAgency: true, 
                withAllocationRequest: true, 
                withCompensation: true, 
                withUserSession: true,
                withMailbox: true,
                withUpload: true
            );
        }
        public static IModelUpdateStrategy StrategyWithoutAgency(this IUpdateStrategyFactory factory) {
            return factory.Create(
                withConfig: true, 
                withStatusUpdatePeriod: true, 
                withAgency: false, 
                withAllocationRequest: true, 
                withCompensation: true, 
                withUserSession: true,
                withMailbox: true,
                withUpload: true
            );
        }
        public static IModelUpdateStrategy StrategyWithoutUserSession(this IUpdateStrategyFactory factory) {
            return factory.Create(
                withConfig: true, 
                withStatusUpdatePeriod: true, 
                withAgency: true, 
                withAllocationRequest: true, 
                withCompensation: true, 
                withUserSession: false,
                withMailbox: true,
                withUpload: true
            );
        }
        /// <summary>
        /// Keeps configuration, status update period and agency. It drops allocation request,
        /// compensation, session refresh, mail and upload.
        /// </summary>
        public static IModelUpdateStrategy StrategyWithoutUserInformation(this IUpdateStrategyFactory factory) {
            return factory.Create(
                withConfig: true, 
                withStatusUpdatePeriod: true, 
                withAgency: true, 
                withAllocationRequest: false, 
                withCompensation: false, 
                withUserSession: false,
                withMailbox: false,
                withUpload: false
            );
        }
    }
    
    public class UpdateStrategyFactory : IUpdateStrategyFactory
    {
        private readonly IAppConfigurationManager               _configurationManager;
        private readonly IStatusUpdatePeriod                    _statusUpdatePeriod;
        private readonly IAgencyModel                           _agencyModel;
        private readonly IAllocationRequest                     _allocationRequest;
        private readonly ICompensation                          _compensation;
        private readonly IMailModel                             _mailModel;
        private readonly IUploadModel                           _uploadModel;
        private readonly ISessionManager                        _sessionManager;
        private readonly IApplicationVersionCheckProvider       _versionCheckProvider;

        public UpdateStrategyFactory(IAppConfigurationManager configurationManager, IStatusUpdatePeriod statusUpdatePeriod, 
                IAgencyModel agencyModel, IAllocationRequest allocationRequest, ICompensation compensation, ISessionManager sessionManager,
                IMailModel mailModel, IUploadModel uploadModel, IApplicationVersionCheckProvider versionCheckProvider) {
            _configurationManager = configurationManager;
            _statusUpdatePeriod = statusUpdatePeriod;
            _agencyModel = agencyModel;
            _allocationRequest = allocationRequest;
            _compensation = compensation;
            _sessionManager = sessionManager;
            _mailModel = mailModel;
            _uploadModel = uploadModel;
            _versionCheckProvider = versionCheckProvider;
        }

        /// <summary>
        /// With only the defaults, just configuration is refreshed. Configuration and user session
        /// are not in the updatables list; each is handled separately inside the whole-update
        /// delegate.
        /// </summary>
        public IModelUpdateStrategy Create(bool withConfig = true, bool withStatusUpdatePeriod = false, 
                bool withAgency = false, bool withAllocationRequest = false,
                bool withCompensation = false, bool withUserSession = false, bool withMailbox = false, bool withUpload = false) {
            // Built once per Create call and captured by both delegates, so the chosen subset is
            // fixed for the strategy's lifetime.
            var updatables = new List<IUpdatableModel<ModelStatus>>();
            if (withStatusUpdatePeriod) {
                updatables.Add(_statusUpdatePeriod);
            }
            if (withAgency) {
                updatables.Add(_agencyModel);
            }
            if (withAllocationRequest) {
                updatables.Add(_allocationRequest);
            }
            if (withCompensation) {
                updatables.Add(_compensation);
            }
            if (withMailbox) {
                updatables.Add(_mailModel);
            }
            if (withUpload) {
                updatables.Add(_uploadModel);
            }

            return new CustomModelUpdateStrategy(
                (time, forceUpdate) => new Task(() => Task.Run(async () => {
                    var tasks = new List<Task>();
                    if (withConfig) {
                        // When not forced, configuration is refreshed only if the manager reports
                        // that it needs one.
                        if (forceUpdate || _configurationManager.NeedsConfigurationUpdate()) {
                            await _configurationManager.Update();
                            var versionCheckStatusData = await _versionCheckProvider.GetVersionCheckStatus(false);
                            // Returning here skips the session refresh and every model refresh.
                            // This can happen only in a run that refreshed configuration, because
                            // the version check is made only inside that branch.
                            if (versionCheckStatusData?.CheckStatus == VersionCheckStatus.UPDATE_REQUIRED) {
                                return;
                            }
                        }
                    }
                    // The session refresh happens only on forced updates, and only when a user is
                    // signed in.
                    if (withUserSession && _sessionManager.CurrentUser != null && forceUpdate) {
                        tasks.Add(_sessionManager.CurrentUser.TryRefresh());
                    }

                    foreach (IUpdatableModel<ModelStatus> updatableModel in updatables) {
                        // For example, a non-forced run with an initialized, dirty model that has
                        // no pending update refreshes it. The same model with an update already
                        // pending is skipped.
                        if (forceUpdate || NeedsModelUpdate(updatableModel)) {
                            tasks.Add(updatableModel.Update());
                        }
                    }
                    // The refreshes run concurrently. If nothing was added, the list is empty and
                    // WhenAll completes at once.
                    await Task.WhenAll(tasks);
                }).GetAwaiter().GetResult()),
                model => new Task(() => Task.Run(async () => {
                    // Requests for models outside this strategy's subset are ignored.
                    if (!updatables.Contains(model)) {
                        return;
                    }
                    // Unlike the whole-update path, this checks the version on every request, with
                    // or without a configuration refresh.
                    VersionCheckStatusData versionCheckStatusData = await _versionCheckProvider.GetVersionCheckStatus(false);
                    if (versionCheckStatusData?.CheckStatus == VersionCheckStatus.UPDATE_REQUIRED) {
                        return;
                    }
                    // Applies the same condition as NeedsModelUpdate, split into two checks.
                    if (!model.IsInitialized() || model.IsDirty) {
                        if (!model.IsUpdatePending) {
                            await model.Update();
                            Logger.Verbose("updated: {0}", model.GetType().Name);
                        }
                    }
                }).GetAwaiter().GetResult())
            );
        }

        /// <summary>
        /// True for a model that is uninitialized or dirty and has no update in flight. For
        /// example, an uninitialized model with a pending update gives false.
        /// </summary>
        public bool NeedsModelUpdate(IUpdatableModel<ModelStatus> model) {
            return (!model.IsInitialized() || model.IsDirty) && !model.IsUpdatePending;
        }
        
        private static ILogger Logger = Log.ForContext<UpdateStrategyFactory>();
    }
}
