namespace prinevio.Sources.Analytics.StatusChange.Declaration.Detail.ReturnToWork.Event
{
    using System.Collections.Generic;
    using Extensions;
    using Analytics.Event;
    using Model.StatusChange.Declaration.Enum;
    using Pages.StatusChange.Declaration.Detail.ReturnToWork;
    using SeldeTo.Analytics.Providers.FollowAnalytics;
    using NormeZo.Utils.Converters;

    /// <summary>
    ///     <see cref="IStatusChangeReturnToWorkDeclarationEvent"/>
    /// </summary>
    public class StatusChangeReturnToWorkDeclarationEvent : BaseEvent<StatusChangeReturnToWorkDeclarationExitActionType>, IStatusChangeReturnToWorkDeclarationEvent
    {
        /// <summary>
        ///     Name of event.
        /// </summary>
        internal const string EVENT_NAME = "Changement reprise activité 1/3";

        /// <summary>
        ///     Attribute name for <see cref="_contractType"/>
        /// </summary>
        internal const string CONTRACT_TYPE_ATTRIBUTE = "Type contrat";

        /// <summary>
        ///     Attribute name for <see cref="_contractWorkTime"/>
        /// </summary>
        internal const string CONTRACT_WORK_TIME_ATTRIBUTE = "Durée de travail";

        /// <summary>
        ///     Attribute name for <see cref="_stillLookingForAJob"/>
        /// </summary>
        internal const string STILL_LOOKING_FOR_A_JOB_ATTRIBUTE = "Toujours en recherche d'emploi";

        /// <summary>
        ///     Attribute value for full work time.
        /// </summary>
        internal const string FULL_WORK_TIME = "temps plein";

        /// <summary>
        ///     Attribute value for partial work time.
        /// </summary>
        internal const string PARTIAL_WORK_TIME = "temps partiel";

        /// <summary>
        ///     Attribute value for CDD contract type
        /// </summary>
        internal const string TYPE_CDD = "CDD";

        /// <summary>
        ///     Attribute value for CDI contract type
        /// </summary>
        internal const string TYPE_CDI = "CDI";

        /// <summary>
        ///     <see cref="StatusChangeReturnToWorkDeclarationExitActionType"/>
        /// </summary>
        internal static readonly IDictionary<StatusChangeReturnToWorkDeclarationExitActionType, string> ExitActionMapper = new Dictionary<StatusChangeReturnToWorkDeclarationExitActionType, string>
        {
            { StatusChangeReturnToWorkDeclarationExitActionType.Back, "Back" },
            { StatusChangeReturnToWorkDeclarationExitActionType.Continue, "Poursuivre" }
        };

        /// <summary>
        ///     Mapper for <see cref="StatusChangeContractType"/>
        /// </summary>
        private readonly Mapper<StatusChangeContractType, string> _statusChangeContractTypeMapper;

        /// <summary>
        ///     Mapper for <see cref="StatusChangeWorkTime"/>
        /// </summary>
        private readonly Mapper<StatusChangeWorkTime, string> _statusChangeWorkTimeMapper;

        /// <summary>
        ///     Mapper for <see cref="StatusChangeAnswerState"/>
        /// </summary>
        private readonly Mapper<StatusChangeAnswerState, bool?> _statusChangeAnswerStateMapper;

        /// <summary>
        ///     Type of contract.
        /// </summary>
        private string _contractType;

        /// <summary>
        ///     Work time.
        /// </summary>
        private string _contractWorkTime;

        /// <summary>
        ///     Jobseeker still looking for a job?
        /// </summary>
        private bool? _stillLookingForAJob;

        /// <summary>
        /// Unanswered (or unknown) values have no mapping and are sent as "N/A".
        /// </summary>
        public StatusChangeReturnToWorkDeclarationEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
            _statusChangeContractTypeMapper = new Mapper<StatusChangeContractType, string>
            {
                { StatusChangeContractType.CDI, TYPE_CDI },
                { StatusChangeContractType.CDD, TYPE_CDD }
            };
            _statusChangeWorkTimeMapper = new Mapper<StatusChangeWorkTime, string>
            {
                { StatusChangeWorkTime.FULL, FULL_WORK_TIME },
                { StatusChangeWorkTime.PARTIAL, PARTIAL_WORK_TIME }
            };
            _statusChangeAnswerStateMapper = new Mapper<StatusChangeAnswerState, bool?>
            {
                { StatusChangeAnswerState.YES, true },
                { StatusChangeAnswerState.NO, false }
            };
        }

        /// <summary>
        ///     Initialize event with a <see cref="StatusChangeReturnToWorkDeclarationViewModel"/>.
        /// </summary>
        /// <param name="vm">page view model</param>
        public void UpdateEvent(StatusChangeReturnToWorkDeclarationViewModel vm)
        {
            // Each answer is read through its .Value, so ContractType, WorkTime and
            // IsLookingForAJob must be set on the view model before the user leaves the page.
            _contractType = _statusChangeContractTypeMapper.ToOrDefault(vm.ContractType.Value);
            // The work time is sent as text, and the analytics values are the constants above, for
            // example "temps plein" or "temps partiel".
            _contractWorkTime = _statusChangeWorkTimeMapper.ToOrDefault(vm.WorkTime.Value);
            // The answer becomes a nullable flag, so an unanswered question stays distinct from
            // yes and no.
            _stillLookingForAJob = _statusChangeAnswerStateMapper.ToOrDefault(vm.IsLookingForAJob.Value);
        }

        /// <summary>
        ///     <see cref="IStatusChangeReturnToWorkDeclarationEvent.AsEvent" />
        /// </summary>
        /// <returns><see cref="FollowAnalyticsEvent"/></returns>
        public override FollowAnalyticsEvent AsEvent()
        {
            // The base event supplies the name and the exit action, and the page attributes are
            // added on top of it.
            FollowAnalyticsEvent @event = base.AsEvent();
            @event.SetString(CONTRACT_TYPE_ATTRIBUTE, _contractType);
            @event.SetString(CONTRACT_WORK_TIME_ATTRIBUTE, _contractWorkTime);
            // When the answer is null, the attribute is sent as "N/A" rather than left out, so
            // reports can count unanswered cases.
            @event.SetNullableBoolean(STILL_LOOKING_FOR_A_JOB_ATTRIBUTE, _stillLookingForAJob, "N/A");
            return @event;
        }
    }
}
