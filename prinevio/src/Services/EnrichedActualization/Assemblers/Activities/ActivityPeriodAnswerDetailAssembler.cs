/*
 * Converts in both directions between a user-entered activity period answer detail and its DTO. To
 * builds a fresh detail through the factory with the declaration period bounds, marks it modified,
 * then copies type, hours, dates, employer and an amount chosen by the DTO's deserializer code.
 * From reverses this and picks that code from the detail's activity type and whether the user is
 * an entertainment worker. All four amount variants share the detail's single Salary field.
 * Activity type translation is delegated to an IActivityTypeAssembler, which defaults to
 * ActivityTypeAssembler.
 */
using System;
using System.Globalization;
using NormeZo.Utils.Converters;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using prinevio.Sources.Services.EnrichedActualization.Dto.Activities;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities
{
    /// <summary>
    /// Le DTO assembleur des activités spécifiées par un utilisateur.
    /// </summary>
    public class ActivityPeriodAnswerDetailAssembler : IActivityPeriodAnswerDetailAssembler
    {
        #region Constants

        /// <summary>
        /// From writes these four codes into ActivityDeserializer, and To switches on them.
        /// Changing a value breaks the round trip for DTOs that carry the old code.
        /// </summary>
        internal const string GENERAL_SCHEME_EMPLOYED_ACTIVITY_TYPE = "SALARIE_RG";
        internal const string ENTERTAINEMENT_WORKER_EMPLOYED_ACTIVITY_TYPE = "SALARIE_IS";
        internal const string GENERAL_SCHEME_SELF_EMPLOYED_ACTIVITY_TYPE = "NON_SALARIE_RG";
        internal const string ENTERTAINEMENT_WORKER_SELF_EMPLOYED_ACTIVITY_TYPE = "NON_SALARIE_IS";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPeriodAnswerDetailAssembler"/> class.
        /// </summary>
        /// <param name="periodFactory">La factory des détails de réponse indiquant la création d'une activité.</param>
        public ActivityPeriodAnswerDetailAssembler(IActivityPeriodAnswerDetailFactory periodFactory)
            : this(periodFactory, new ActivityTypeAssembler())
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityPeriodAnswerDetailAssembler"/> class.
        /// </summary>
        /// <param name="periodFactory">La factory des détails de réponse indiquant la création d'une activité.</param>
        /// <param name="activityTypeAssembler">L'assembleur des types d'activité.</param>
        public ActivityPeriodAnswerDetailAssembler(IActivityPeriodAnswerDetailFactory periodFactory, IActivityTypeAssembler activityTypeAssembler)
        {
            // The factory and the type assembler are kept for To and From. The one-argument
            // constructor supplies a new ActivityTypeAssembler.
            _periodFactory = periodFactory;
            _activityTypeAssembler = activityTypeAssembler;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Convertit un dto en détail de réponse indiquant la changtement de période d'une activité.
        /// </summary>
        /// <param name="dto">L'objet à mapper.</param>
        /// <param name="user">L'utilisateur connecté.</param>
        /// <param name="isPreloaded">Activité préchargée.</param>
        /// <param name="declarationPeriodStartDate">La date de début de la prériode de déclaration.</param>
        /// <param name="declarationPeriodEndDate">La date de fin de la période de déclaration.</param>
        /// <returns>Le détail de réponse indiquant la période d'une activité.</returns>
        public IActivityPeriodAnswerDetail To(ActivityDto dto, IDacUser user, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate, bool isPreloaded = false)
        {
            // A missing DTO or user returns null, and the factory is not called.
            if (dto == null || user == null)
            {
                return null;
            }

            // The detail is marked modified unconditionally, even if the DTO supplies no other
            // usable field.
            var period = _periodFactory.Create(user, declarationPeriodStartDate, declarationPeriodEndDate, null, isPreloaded);
            period.IsModified = true;
            // The type must be translated before the switch further down, which reads
            // period.ActivityType.Value to choose the employer source.
            period.ActivityType.Value = _activityTypeAssembler.To(dto.ActivityType);

            // Numbers are stored as text in the current culture, so 35.5 becomes "35,5" under
            // fr-FR. Whatever parses this text must use the same culture.
            if (dto.WorkTimeHours != null) period.WorkTimeHours.Value = dto.WorkTimeHours.Value.ToString(CultureInfo.CurrentCulture);

            if (dto.Period != null)
            {
                if (dto.Period.StartDate != null)
                {
                    var start = dto.Period.StartDate.Value;
                    // A date is kept only if it is not default and lies strictly between MinValue
                    // and MaxValue. Because default equals MinValue, both bounds are rejected.
                    // IsStartDateDefined is set only here, and From relies on it to rebuild
                    // Period.
                    if (start != default && start > DateTime.MinValue && start < DateTime.MaxValue)
                    {
                        period.StartDate.Value = start;
                        period.IsStartDateDefined = true;
                    }
                }

                if (dto.Period.EndDate != null)
                {
                    var end = dto.Period.EndDate.Value;
                    // The end date follows the same rule independently, so a period can end up
                    // with only one bound defined.
                    if (end != default && end > DateTime.MinValue && end < DateTime.MaxValue)
                    {
                        period.EndDate.Value = end;
                        period.IsEndDateDefined = true;
                    }
                }
            }

            // Employer and Enterprise both land in the detail's Employer field, chosen by the
            // translated type. Any other type leaves it untouched.
            switch (period.ActivityType.Value)
            {
                // common
                case MyActivitiesType.EMPLOYED:
                    if (dto.Employer != null) period.Employer.Value = dto.Employer;
                    break;
                case MyActivitiesType.SELFEMPLOYED:
                    if (dto.Enterprise != null) period.Employer.Value = dto.Enterprise;
                    break;
            }

            // The amount is chosen by the DTO's code, not by the user's entertainment-worker flag.
            // A null or unknown code sets no amount, and only the entertainment employed code also
            // fills FeeCount.
            switch (dto.ActivityDeserializer)
            {
                // general scheme
                case GENERAL_SCHEME_EMPLOYED_ACTIVITY_TYPE:
                    if (dto.Salary != null) period.Salary.Value = dto.Salary.Value.ToString(CultureInfo.CurrentCulture);
                    break;
                // general scheme
                case GENERAL_SCHEME_SELF_EMPLOYED_ACTIVITY_TYPE:
                    if (dto.Turnover != null) period.Salary.Value = dto.Turnover.Value.ToString(CultureInfo.CurrentCulture);
                    break;
                // entertainement worker
                case ENTERTAINEMENT_WORKER_EMPLOYED_ACTIVITY_TYPE:
                    if (dto.GrossRemuneration != null) period.Salary.Value = dto.GrossRemuneration.Value.ToString(CultureInfo.CurrentCulture);
                    if (dto.FeeCount != null) period.FeeCount.Value = dto.FeeCount.Value.ToString(CultureInfo.CurrentCulture);
                    break;
                // entertainement worker
                case ENTERTAINEMENT_WORKER_SELF_EMPLOYED_ACTIVITY_TYPE:
                    if (dto.Remuneration != null) period.Salary.Value = dto.Remuneration.Value.ToString(CultureInfo.CurrentCulture);
                    break;
            }

            return period;
        }

        /// <summary>
        /// Convertit un détail de réponse en objet DTO.
        /// </summary>
        /// <param name="period">Le détail de réponse spécifiant la période d'une activité.</param>
        /// <param name="user">L'utilisateur connecté.</param>
        /// <returns>Le dto représentant la période d'une activité.</returns>
        public ActivityDto From(IActivityPeriodAnswerDetail period, IDacUser user)
        {
            // A missing detail or user returns null.
            if (period == null || user == null)
            {
                return null;
            }

            var dto = new ActivityDto
            {
                ActivityType = _activityTypeAssembler.From(period.ActivityType.Value),
            };

            // Only a positive hour count is copied, so zero or a negative value leaves
            // WorkTimeHours unset.
            var hours = period.GetWorkTimeHours();
            if (hours > 0) dto.WorkTimeHours = hours;

            // The type and user.IsEntertainmentWorker together pick one of the four codes. For
            // example, EMPLOYED with an entertainment worker yields
            // ENTERTAINEMENT_WORKER_EMPLOYED_ACTIVITY_TYPE, reads Salary as a decimal into
            // GrossRemuneration and copies FeeCount when it is positive. Any other type sets no
            // code, employer or amount.
            switch (period.ActivityType.Value)
            {
                // common
                case MyActivitiesType.EMPLOYED:
                    dto.Employer = period.Employer.Value;
                    if (user.IsEntertainmentWorker)
                    {
                        dto.ActivityDeserializer = ENTERTAINEMENT_WORKER_EMPLOYED_ACTIVITY_TYPE;
                        dto.GrossRemuneration = GetDecimalSalaryFromPeriod(period);

                        var count = period.GetFeeCount();
                        if (count > 0) dto.FeeCount = count;
                    }
                    else
                    {
                        dto.ActivityDeserializer = GENERAL_SCHEME_EMPLOYED_ACTIVITY_TYPE;
                        // The general scheme reads the amount as an integer, so a failed parse
                        // leaves Salary null.
                        dto.Salary = GetIntegerSalaryFromPeriod(period);
                    }
                    break;

                // common
                case MyActivitiesType.SELFEMPLOYED:
                    dto.Enterprise = period.Employer.Value;
                    if (user.IsEntertainmentWorker)
                    {
                        dto.ActivityDeserializer = ENTERTAINEMENT_WORKER_SELF_EMPLOYED_ACTIVITY_TYPE;
                        dto.Remuneration = GetDecimalSalaryFromPeriod(period);
                    }
                    else
                    {
                        dto.ActivityDeserializer = GENERAL_SCHEME_SELF_EMPLOYED_ACTIVITY_TYPE;
                        // Self-employed general-scheme users get the same integer amount, but in
                        // Turnover.
                        dto.Turnover = GetIntegerSalaryFromPeriod(period);
                    }
                    break;
            }

            // Period is created lazily and stays null when neither date is defined. If only one
            // date is defined, the other stays null.
            if (period.IsStartDateDefined)
            {
                dto.Period = dto.Period ?? new PeriodDto();
                dto.Period.StartDate = period.StartDate.Value;
            }

            if (period.IsEndDateDefined)
            {
                dto.Period = dto.Period ?? new PeriodDto();
                dto.Period.EndDate = period.EndDate.Value;
            }

            return dto;
        }

        /// <summary>
        /// Returns null instead of zero when the salary text cannot be read as an int, so the DTO
        /// can tell "no amount" apart from zero.
        /// </summary>
        private int? GetIntegerSalaryFromPeriod(IActivityPeriodAnswerDetail period)
        {
            if (period.TryGetSalary(out int salary))
            {
                return salary;
            }
            return null;
        }

        private double? GetDecimalSalaryFromPeriod(IActivityPeriodAnswerDetail period)
        {
            if (period.TryGetSalary(out decimal salary))
            {
                return Convert.ToDouble(salary);
            }
            return null;
        }

        #endregion

        #region Fields

        private readonly IActivityPeriodAnswerDetailFactory _periodFactory;
        private readonly IActivityTypeAssembler _activityTypeAssembler;

        #endregion
    }
}
