using System;
using System.Globalization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.Strategy;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;
using Newtonsoft.Json;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod
{
    /// <summary>
    /// A class representing a single activity declaration made by the user. This is a model object
    /// that contains all the relevant information that composes an activity declaration, as well as
    /// validation.
    /// Instances of this test are used as the basis for the form shown in activity declaration pages,
    /// and may be exported as a JSON string that can be eventually sent to the services as public API. 
    /// </summary>
    public interface IActivityPeriodAnswerDetail: IFormModel
    {
        Guid Id { get; }

        /// <summary>
        /// Defines the starting date for this declaration status. This is not an actual field in
        /// the model, but rather a constant or a way to determine the earliest *valid* starting
        /// date for an activity status declaration.
        /// </summary>
        DateTime DeclarationPeriodStartDate { get; }
        /// <summary>
        /// Defines the ending date for this declaration status. This is not an actual field in
        /// the model, but rather a constant or a way to determine the latest *valid* ending date
        /// for an activity status declaration.
        /// </summary>
        DateTime DeclarationPeriodEndDate { get; }

        /// <summary>
        /// The date and time when this period was first added to the collection of other periods.
        /// Used whenever we need to sort them.
        /// </summary>
        DateTime AddTime { get; set; }

        /// <summary>
        /// Defines the AllowedActivityTypes for this instance. The values can be None for use cases when multiple periods are allowed or
        /// represents a combination of Enumerations AllowedActivityTypes values ie ActivityPeriodAnswerDetail.Employed and SelfEmployed.
        /// </summary>
        AllowedActivityTypes AllowedActivityTypes { get; set; }

        /// <summary>
        /// Defines the type of the activity. Specifies wether this is an activity an "employee"/"salaried" activity or
        /// "self-employed".
        /// </summary>
        [JsonIgnore]
        IValidableField<MyActivitiesType> ActivityType { get; }

        /// <summary>
        /// Defines the name of the employer that hired an employee, for "employee"/"salaried" activities for normal users, or
        /// "employee"/"salaried" or "self-employed" activities for entertainment workers.
        /// Might be empty when inserting "self-employed" activities.
        /// </summary>
        IValidableField<string> Employer { get; }

        /// <summary>
        /// Defines the starting date for this declaration. Also inform if this is a date, or neither a date or the entire
        /// declaration period.
        /// </summary>
        IValidableField<DateTime> StartDate { get; }
        /// <summary>
        /// Defines if the starting date for the declaration is a date or the entire declaration
        /// period.
        /// </summary>
        bool IsStartDateDefined { get; set; }

        /// <summary>
        /// Defines the ending date for this declaration. Also inform if this is a date, or neither a date or the entire
        /// declaration period.
        /// </summary>
        IValidableField<DateTime> EndDate { get; }
        /// <summary>
        /// Defines if the ending date for the declaration is a date or the entire declaration
        /// period.
        /// </summary>
        bool IsEndDateDefined { get; set; }

        /// <summary>
        /// Defines the number of hours that the user worked for the declared period, if such declaration
        /// is applicable, ans supported by the currently logged user.
        /// </summary>
        IValidableField<string> WorkTimeHours { get; }
        int GetWorkTimeHours();

        /// <summary>
        /// Defines the number of "cachets" related to this activity declaration, if such declaration
        /// is applicable, and supported by the currently logged user.
        /// </summary>
        IValidableField<string> FeeCount { get; }
        int GetFeeCount();

        /// <summary>
        /// Defines the salary that the user worked for the declared period, if such declaration
        /// is applicable, ans supported by the currently logged user.
        /// </summary>
        IValidableField<string> Salary { get; }
        bool TryGetSalary(out int result);
        bool TryGetSalary(out decimal result);

        /// <summary>
        /// WorkTime regex pattern rule
        /// </summary>
        string WorkTimeHoursRegexPattern { get; }
        /// <summary>
        /// FeeCount regex pattern rule
        /// </summary>
        string FeeCountRegexPattern { get; }
        /// <summary>
        /// Salary regex pattern rule
        /// </summary>
        string SalaryRegexPattern { get; }
        /// <summary>
        /// Employer regex pattern rule
        /// </summary>
        string EmployerNameRegexPattern { get; }

        /// <summary>
        /// Clear all error messages from the fields
        /// </summary>
        void ClearAllErrorMessages();

        bool HasAnyEmptyField();
    }

    /// <summary>
    /// One declared activity period whose field rules, defaults and regex patterns all come from
    /// the declaration strategy chosen for the user.
    /// </summary>
    public class ActivityPeriodAnswerDetail : FormModelBase, IActivityPeriodAnswerDetail
    {
        private readonly IActivityPeriodDeclarationStrategy _declarationStrategy;

        private readonly ValidableField<MyActivitiesType> _activityType;
        private readonly ValidableField<string> _employer;
        private readonly ValidableField<DateTime> _startDate;
        private readonly ValidableField<DateTime> _endDate;
        private readonly ValidableField<string> _workTimeHours;
        private readonly ValidableField<string> _feeCount;
        private readonly ValidableField<string> _salary;

        private bool _isStartDateDefined;
        private bool _isEndDateDefined;

        public ActivityPeriodAnswerDetail(IActivityPeriodDeclarationStrategy declarationStrategy,
            DateTime declarationPeriodStartDate,
            DateTime declarationPeriodEndDate)
        {
            // Each new period gets its own id; CopyFrom overwrites it, so copies keep the identity
            // of their source.
            Id = Guid.NewGuid();

            DeclarationPeriodStartDate = declarationPeriodStartDate;
            DeclarationPeriodEndDate = declarationPeriodEndDate;

            _declarationStrategy = declarationStrategy;

            // Each rule validates the whole period rather than the single field, so rules such as
            // end after start can read sibling fields.
            _activityType = new ValidableField<MyActivitiesType>(field => _declarationStrategy.ValidateActivityType(this));
            _employer = new ValidableField<string>(field => _declarationStrategy.ValidateEmployer(this));
            _startDate = new ValidableField<DateTime>(field => _declarationStrategy.ValidateStartDate(this));
            _endDate = new ValidableField<DateTime>(field => _declarationStrategy.ValidateEndDate(this));
            _workTimeHours = new ValidableField<string>(field => _declarationStrategy.ValidateWorkTimeHours(this));
            _feeCount = new ValidableField<string>(field => _declarationStrategy.ValidateFeeCount(this));
            _salary = new ValidableField<string>(field => _declarationStrategy.ValidateSalary(this));

            // Runs last, because strategy defaults are written into the fields created above.
            LoadDefaultValues();
        }

        public Guid Id { get; private set; }

        public DateTime DeclarationPeriodStartDate { get; private set; }
        public DateTime DeclarationPeriodEndDate { get; private set; }

        public DateTime AddTime { get; set; }

        public AllowedActivityTypes AllowedActivityTypes { get; set; }

        public IValidableField<MyActivitiesType> ActivityType
        {
            get { return _activityType; }
        }

        public IValidableField<string> Employer
        {
            get { return _employer; }
        }

        public IValidableField<DateTime> StartDate
        {
            get { return _startDate; }
        }

        public bool IsStartDateDefined
        {
            get { return _isStartDateDefined; }
            set
            {
                if (_isStartDateDefined != value)
                {
                    _isStartDateDefined = value;
                    OnPropertyChanged(nameof(IsStartDateDefined));
                }
            }
        }

        public IValidableField<DateTime> EndDate
        {
            get { return _endDate; }
        }

        public bool IsEndDateDefined
        {
            get { return _isEndDateDefined; }
            set
            {
                if (_isEndDateDefined != value)
                {
                    _isEndDateDefined = value;
                    OnPropertyChanged(nameof(IsEndDateDefined));
                }
            }
        }

        public IValidableField<string> WorkTimeHours
        {
            get { return _workTimeHours; }
        }

        public IValidableField<string> FeeCount
        {
            get { return _feeCount; }
        }

        public IValidableField<string> Salary
        {
            get { return _salary; }
        }

        public string WorkTimeHoursRegexPattern
        {
            get { return _declarationStrategy.WorkTimeHoursRegexPattern; }
        }

        public string FeeCountRegexPattern
        {
            get { return _declarationStrategy.FeeCountRegexPattern; }
        }

        public string SalaryRegexPattern
        {
            get { return _declarationStrategy.SalaryRegexPattern; }
        }

        public string EmployerNameRegexPattern
        {
            get { return _declarationStrategy.EmployerNameRegexPattern; }
        }

        public int GetWorkTimeHours()
        {
            // Empty or non-integer text counts as 0 hours, for example "" or "7.5" both give 0.
            return string.IsNullOrWhiteSpace(WorkTimeHours.Value) || !int.TryParse(WorkTimeHours.Value, out int result) ? 0 : result;
        }

        public int GetFeeCount()
        {
            return string.IsNullOrWhiteSpace(FeeCount.Value) || !int.TryParse(FeeCount.Value, out int result) ? 0 : result;
        }

        /// <summary>
        /// The current culture is tried first, then the invariant one, so "1200.00" still parses
        /// where the comma is the decimal separator.
        /// </summary>
        public bool TryGetSalary(out int result)
        {
            // Integer parsing with a decimal point only succeeds when the fraction is zero:
            // "1200.00" gives 1200, "1200.50" fails.
            return int.TryParse(Salary.Value, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out result)
                || int.TryParse(Salary.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out result);
        }

        public bool TryGetSalary(out decimal result)
        {
            return decimal.TryParse(Salary.Value, NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out result)
                   || decimal.TryParse(Salary.Value, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out result);
        }

        /// <summary>
        /// Copies value, validity and message as they are without revalidating, so an edited copy
        /// shows the same errors as the original.
        /// </summary>
        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);

            if (e is IActivityPeriodAnswerDetail other)
            {
                // The id is copied too, which is what lets the factory exclude this same period
                // when counting siblings.
                Id = other.Id;

                DeclarationPeriodStartDate = other.DeclarationPeriodStartDate;
                DeclarationPeriodEndDate = other.DeclarationPeriodEndDate;

                AddTime = other.AddTime;

                AllowedActivityTypes = other.AllowedActivityTypes;

                _activityType.Value = other.ActivityType.Value;
                _activityType.IsValid = ((IValidable)other.ActivityType).IsValid;
                _activityType.ErrorMessage = other.ActivityType.ErrorMessage;

                _employer.Value = other.Employer.Value;
                _employer.IsValid = ((IValidable)other.Employer).IsValid;
                _employer.ErrorMessage = other.Employer.ErrorMessage;

                _startDate.Value = other.StartDate.Value;
                _startDate.IsValid = ((IValidable)other.StartDate).IsValid;
                _startDate.ErrorMessage = other.StartDate.ErrorMessage;
                IsStartDateDefined = other.IsStartDateDefined;

                _endDate.Value = other.EndDate.Value;
                _endDate.IsValid = ((IValidable)other.EndDate).IsValid;
                _endDate.ErrorMessage = other.EndDate.ErrorMessage;
                IsEndDateDefined = other.IsEndDateDefined;

                _workTimeHours.Value = other.WorkTimeHours.Value;
                _workTimeHours.IsValid = ((IValidable)other.WorkTimeHours).IsValid;
                _workTimeHours.ErrorMessage = other.WorkTimeHours.ErrorMessage;

                _feeCount.Value = other.FeeCount.Value;
                _feeCount.IsValid = ((IValidable)other.FeeCount).IsValid;
                _feeCount.ErrorMessage = other.FeeCount.ErrorMessage;

                _salary.Value = other.Salary.Value;
                _salary.IsValid = ((IValidable)other.Salary).IsValid;
                _salary.ErrorMessage = other.Salary.ErrorMessage;

                // Raised once after all fields are copied, so listeners see a single modification.
                OnPropertyChanged("IsModified");
            }
        }

        public void ClearAllErrorMessages()
        {
            ActivityType.ClearErrorMessage();
            Employer.ClearErrorMessage();
            StartDate.ClearErrorMessage();
            EndDate.ClearErrorMessage();
            WorkTimeHours.ClearErrorMessage();
            FeeCount.ClearErrorMessage();
            Salary.ClearErrorMessage();
        }

        public bool HasAnyEmptyField()
        {
            return _declarationStrategy.HasAnyEmptyField(this);
        }

        public override void Validate()
        {
            // Taken before validation, so the notification below can still fire when the result
            // does not change.
            var previousIsValid = AreFieldsValid();

            ((IValidable)ActivityType).Validate();
            ((IValidable)Employer).Validate();
            ((IValidable)StartDate).Validate();
            ((IValidable)EndDate).Validate();
            ((IValidable)WorkTimeHours).Validate();
            ((IValidable)FeeCount).Validate();
            ((IValidable)Salary).Validate();

            // Set only from the fields' own states, each refreshed by the calls above.
            IsValid = AreFieldsValid();

            // An unchanged false IsValid raises no event from the setter, so it is raised here to
            // let the view show the new errors again.
            if (previousIsValid == IsValid && !IsValid)
            {
                OnPropertyChanged(PROPERTY_NAME_IS_VALID);
            }
        }

        private bool AreFieldsValid()
        {
            return ((IValidable)ActivityType).IsValid
                   && ((IValidable)Employer).IsValid
                   && ((IValidable)StartDate).IsValid
                   && ((IValidable)EndDate).IsValid
                   && ((IValidable)WorkTimeHours).IsValid
                   && ((IValidable)FeeCount).IsValid
                   && ((IValidable)Salary).IsValid;
        }

        /// <summary>
        /// Base defaults come first so the strategy can override them.
        /// </summary>
        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();

            _declarationStrategy.LoadDefaultValues(this);
        }

        public override object Clone()
        {
            // Built with the same strategy instance and declaration bounds before copying the
            // state.
            ActivityPeriodAnswerDetail clone = new ActivityPeriodAnswerDetail(_declarationStrategy,
                DeclarationPeriodStartDate,
                DeclarationPeriodEndDate);

            clone.CopyFrom(this);

            return clone;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;

            ActivityPeriodAnswerDetail other = obj as ActivityPeriodAnswerDetail;

            // Id, AddTime and AllowedActivityTypes are left out, so two distinct periods with the
            // same entries compare equal.
            return other != null
                   && other.ActivityType.Equals(ActivityType)
                   && other.Employer.Equals(Employer)
                   && other.StartDate.Equals(StartDate)
                   && other.IsStartDateDefined.Equals(IsStartDateDefined)
                   && other.EndDate.Equals(EndDate)
                   && other.IsEndDateDefined.Equals(IsEndDateDefined)
                   && other.WorkTimeHours.Equals(WorkTimeHours)
                   && other.FeeCount.Equals(FeeCount)
                   && other.Salary.Equals(Salary);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(ActivityType, Employer, StartDate, IsStartDateDefined, EndDate, IsEndDateDefined,
                WorkTimeHours, FeeCount, Salary);
        }
    }
}
