/*
 * Holds the full state of one enriched actualization declaration: the user, period dates, five
 * step objects, status values, flags for optional questions and the attachments to send. The
 * scalar properties declared with backing fields call OnPropertyChanged from PeModelBase when set;
 * the dates, User and step properties do not. CopyFrom overwrites this instance from another
 * declaration and has each step copy itself. GetFullAttachmentsList flattens the attachment groups
 * into one list with no repeated attachment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.Confirmation;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Steps;

namespace prinevio.Sources.Model.EnrichedActualization.Declaration
{
    public class EnrichedActualizationDeclaration : PeModelBase, IEnrichedActualizationDeclaration
    {
        /// <summary>
        /// User and the three dates are plain auto-properties, so replacing them raises no
        /// OnPropertyChanged.
        /// </summary>
        public IDacUser User { get; set; }
        public DateTime DeclarationPeriodStartDate { get; set; }
        public DateTime DeclarationPeriodEndDate { get; set; }
        public DateTime ActualizationEndDate { get; set; }

        /// <summary>
        /// All five steps must be assigned before CopyFrom runs, because it calls CopyFrom on each
        /// one and a null step throws NullReferenceException.
        /// </summary>
        public IMyActivitiesStep MyActivities { get; set; }
        public IMyJobSearchActionsSubStep MyJobSearchActions { get; set; }
        public IMyOtherActionsSubStep MyOtherActions { get; set; }
        public ISpecialSituationsStep SpecialSituations { get; set; }
        public IMaintainRegistrationStep MaintainRegistration { get; set; }

        private IEnumerable<string> _incoherences;
        /// <summary>
        /// Each setter in this block stores the value and then calls OnPropertyChanged with the
        /// property name. It does so even when the new value equals the old one.
        /// </summary>
        public IEnumerable<string> Incoherences 
        { 
            get => _incoherences;
            set
            {
                _incoherences = value;
                OnPropertyChanged(nameof(Incoherences));
            }
        }

        private DateTime _suspensionDate;
        public DateTime SuspensionDate
        {
            get => _suspensionDate;
            set
            {
                _suspensionDate = value;
                OnPropertyChanged(nameof(SuspensionDate));
            }
        }

        private DateTime _validationDeclarationDate;
        public DateTime ValidationDeclarationDate
        {
            get => _validationDeclarationDate;
            set
            { 
                _validationDeclarationDate = value;
                OnPropertyChanged(nameof(ValidationDeclarationDate));
            }
        }

        private bool _isContactNeeded;
        public bool IsContactNeeded
        {
            get => _isContactNeeded;
            set
            {
                _isContactNeeded = value;
                OnPropertyChanged(nameof(IsContactNeeded));
            }
        }

        private RegistrationState _registrationState;
        public RegistrationState RegistrationState
        {
            get => _registrationState;
            set
            {
                _registrationState = value;
                OnPropertyChanged(nameof(RegistrationState));
            }
        }

        private PaymentState _paymentState;
        public PaymentState PaymentState
        {
            get => _paymentState;
            set
            {
                _paymentState = value;
                OnPropertyChanged(nameof(PaymentState));
            }
        }

        private bool _showSpecialSituationsTrainingQuestion;
        public bool ShowSpecialSituationsTrainingQuestion
        {
            get => _showSpecialSituationsTrainingQuestion;
            set
            {
                _showSpecialSituationsTrainingQuestion = value;
                OnPropertyChanged(nameof(ShowSpecialSituationsTrainingQuestion));
            }
        }

        private bool _showSpecialSituationsPreloadedTrainingQuestion;
        public bool ShowSpecialSituationsPreloadedTrainingQuestion
        {
            get => _showSpecialSituationsPreloadedTrainingQuestion;
            set
            {
                _showSpecialSituationsPreloadedTrainingQuestion = value;
                OnPropertyChanged(nameof(ShowSpecialSituationsPreloadedTrainingQuestion));
            }
        }

        private bool _showSpecialSituationsInternshipQuestion;
        public bool ShowSpecialSituationsInternshipQuestion
        {
            get => _showSpecialSituationsInternshipQuestion;
            set
            {
                _showSpecialSituationsInternshipQuestion = value;
                OnPropertyChanged(nameof(ShowSpecialSituationsInternshipQuestion));
            }
        }

        private bool _showMaintainRegistrationQuestion;
        public bool ShowMaintainRegistrationQuestion
        {
            get => _showMaintainRegistrationQuestion;
            set
            {
                _showMaintainRegistrationQuestion = value;
                OnPropertyChanged(nameof(ShowMaintainRegistrationQuestion));
            }
        }

        private bool _showConfidenceLevelQuestion;
        public bool ShowConfidenceLevelQuestion
        {
            get => _showConfidenceLevelQuestion;
            set
            {
                _showConfidenceLevelQuestion = value;
                OnPropertyChanged(nameof(ShowConfidenceLevelQuestion));
            }
        }

        private bool _showMyOtherActionQuestion;
        public bool ShowMyOtherActionsQuestion
        {
            get => _showMyOtherActionQuestion;
            set
            {
                _showMyOtherActionQuestion = value;
                OnPropertyChanged(nameof(ShowMyOtherActionsQuestion));
            }
        }

        private IEnumerable<DacToSendAttachmentData> _toSendAttachments;
        /// <summary>
        /// The same attachment may appear in several groups; GetFullAttachmentsList merges them
        /// into one entry.
        /// </summary>
        public IEnumerable<DacToSendAttachmentData> ToSendAttachments
        {
            get => _toSendAttachments;
            set
            {
                _toSendAttachments = value;
                OnPropertyChanged(nameof(ToSendAttachments));
            }
        }

        private string _proofOfDeclarationUrl;
        public string ProofOfDeclarationUrl
        {
            get => _proofOfDeclarationUrl;
            set
            {
                _proofOfDeclarationUrl = value;
                OnPropertyChanged(nameof(ProofOfDeclarationUrl));
            }
        }

        private bool _isDacLight;
        public bool IsDacLight
        {
            get => _isDacLight;
            set
            {
                _isDacLight = value;
                OnPropertyChanged(nameof(IsDacLight));
            }
        }

        /// <summary>
        /// A null source returns at once and leaves every property as it was.
        /// </summary>
        public void CopyFrom(IEnrichedActualizationDeclaration declaration)
        {
            if (declaration == null)
            {
                return;
            }
            
            DeclarationPeriodEndDate = declaration.DeclarationPeriodEndDate;
            DeclarationPeriodStartDate = declaration.DeclarationPeriodStartDate;
            ActualizationEndDate = declaration.ActualizationEndDate;

            // Steps are updated in place through their own CopyFrom rather than replaced, so code
            // holding these step objects sees the new data.
            MyActivities.CopyFrom(declaration.MyActivities);
            MyJobSearchActions.CopyFrom(declaration.MyJobSearchActions);
            MyOtherActions.CopyFrom(declaration.MyOtherActions);
            SpecialSituations.CopyFrom(declaration.SpecialSituations);
            MaintainRegistration.CopyFrom(declaration.MaintainRegistration);

            SuspensionDate = declaration.SuspensionDate;
            ValidationDeclarationDate = declaration.ValidationDeclarationDate;
            IsContactNeeded = declaration.IsContactNeeded;
            RegistrationState = declaration.RegistrationState;
            PaymentState = declaration.PaymentState;

            // User, Incoherences and ToSendAttachments are assigned by reference, so afterwards
            // this declaration and the source share those instances.
            User = declaration.User;
            Incoherences = declaration.Incoherences;
            ShowMaintainRegistrationQuestion = declaration.ShowMaintainRegistrationQuestion;
            ShowConfidenceLevelQuestion = declaration.ShowConfidenceLevelQuestion;
            ShowMyOtherActionsQuestion = declaration.ShowMyOtherActionsQuestion;
            ToSendAttachments = declaration.ToSendAttachments;
            ShowSpecialSituationsTrainingQuestion = declaration.ShowSpecialSituationsTrainingQuestion;
            ShowSpecialSituationsPreloadedTrainingQuestion = declaration.ShowSpecialSituationsPreloadedTrainingQuestion;
            ShowSpecialSituationsInternshipQuestion = declaration.ShowSpecialSituationsInternshipQuestion;
            ProofOfDeclarationUrl = declaration.ProofOfDeclarationUrl;
            IsDacLight = declaration.IsDacLight;
        }

        /// <summary>
        /// Collects the attachments of every group and removes duplicates using DacAttachmentData's
        /// value equality. For example, groups [A, B] and [B, C] give A, B and C. A null
        /// ToSendAttachments gives an empty sequence. A group whose Attachments is null makes
        /// AddRange throw ArgumentNullException.
        /// </summary>
        public IEnumerable<DacAttachmentData> GetFullAttachmentsList()
        {
            if (ToSendAttachments == null)
            {
                return Enumerable.Empty<DacAttachmentData>();
            }
            
            var result = new List<DacAttachmentData>();
            foreach (var attachments in ToSendAttachments)
            {
                result.AddRange(attachments.Attachments);
            }

            // ToList materializes the result, so replacing ToSendAttachments later does not change
            // a list already returned.
            return result.Distinct().ToList();
        }
    }
}
