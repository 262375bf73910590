/*
 * Builds the analytics event that the enriched actualization screens share. On top of the exit
 * action and screen data from the base event, it records whether the user is filling a new
 * declaration or resuming a draft, and whether the declaration is the light or the full kind.
 * InitializeEvent sets both values from the view model and the declaration. AsEvent later writes
 * them as string attributes through the two mappings at the end of the file. Until InitializeEvent
 * or a setter runs, each wrapper holds its enum's default value.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Pages;

namespace prinevio.Sources.Analytics.EnrichedActualization
{
    public abstract class BaseEnrichedActualizationEvent<TExitActionType> : BaseEvent<TExitActionType>, IEnrichedActualizationEvent<TExitActionType>
    {
        protected BaseEnrichedActualizationEvent(string eventName, IValueWrapper<TExitActionType> exitAction)
            : base(eventName, exitAction)
        {
            // Both constants are built by ToImmutableDictionary, so the casts to the mutable
            // interface succeed. The wrapper only reads them through the indexer.
            IDictionary<ActualizationState, string> actualizationStateMapping = (IDictionary<ActualizationState, string>)EnrichedActualisationEventConstants.ACTUALIZATION_STATE_MAPPING;
            State = ValueWrapper.FromMapping(actualizationStateMapping);

            IDictionary<DacType, string> dacTypeMapping = (IDictionary<DacType, string>)EnrichedActualisationEventConstants.DAC_TYPE_MAPPING;
            UserDacType = ValueWrapper.FromMapping(dacTypeMapping);
        }

        private IValueWrapper<ActualizationState> State { get; }
        private IValueWrapper<DacType> UserDacType { get; }

        public virtual void InitializeEvent(IPeViewModelBase viewModel, IEnrichedActualizationDeclaration declaration)
        {
            SetActualizationState(viewModel);
            SetDacType(declaration);
        }

        public void SetActualizationState(IPeViewModelBase viewModel)
        {
            // Any null link in the chain gives a null status, which falls through to New below.
            // Only a DAC_DRAFT status gives Edit, sent later as "repriseBrouillon".
            var status = viewModel?.User?.StatusInfo?.StatusUpdateState;

            if (status == StatusUpdateState.DAC_DRAFT)
            {
                SetActualizationState(ActualizationState.Edit);
            }
            else
            {
                SetActualizationState(ActualizationState.New);
            }
        }

        private void SetDacType(IEnrichedActualizationDeclaration declaration)
        {
            // For example, IsDacLight true stores Light, which is written later as the attribute
            // value "Sans démarche".
            UserDacType.Value = declaration.IsDacLight ? DacType.Light : DacType.Full;
        }

        public void SetActualizationState(ActualizationState state)
        {
            State.Value = state;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            FollowAnalyticsEvent followAnalyticsEvent = base.AsEvent();

            // Calls base first so the exit action and screen fields are already set. Both values
            // go through MappedValueWrapper.ToString, which gives an empty string for an unmapped
            // value.
            followAnalyticsEvent.SetString(EnrichedActualisationEventConstants.ACTUALIZATION_STATE_ATTRIBUTE, State.ToString());
            followAnalyticsEvent.SetString(EnrichedActualisationEventConstants.DAC_TYPE_ATTRIBUTE, UserDacType.ToString());

            return followAnalyticsEvent;
        }

        protected bool? ConvertAnswerStateToBool(AnswerState answerState)
        {
            switch (answerState)
            {
                case AnswerState.YES:
                    return true;

                case AnswerState.NO:
                    return false;

                case AnswerState.NOT_ANSWERED:
                default:
                    return null;
            }
        }

    }

    public static class EnrichedActualisationEventConstants
    {
        public const string ACTUALIZATION_STATE_ATTRIBUTE = "EtatActu";
        public const string DAC_TYPE_ATTRIBUTE = "Type d'actualisation";

        public static IImmutableDictionary<ActualizationState, string> ACTUALIZATION_STATE_MAPPING { get; } = new Dictionary<ActualizationState, string>()
        {
            { ActualizationState.New, "premiereSaisie" },
            { ActualizationState.Edit, "repriseBrouillon" },
        }.ToImmutableDictionary();

        public static IImmutableDictionary<DacType, string> DAC_TYPE_MAPPING { get; } = new Dictionary<DacType, string>
        {
            { DacType.Full, "Avec démarche" },
            { DacType.Light, "Sans démarche" },
        }.ToImmutableDictionary();
    }
}
