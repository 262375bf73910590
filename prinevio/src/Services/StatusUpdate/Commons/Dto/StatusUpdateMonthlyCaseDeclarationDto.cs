/*
 * Holds a monthly declaration read from JSON: dates for internship, sick leave, maternity,
 * retirement, disability and the end of a job search, plus hours, salary and worked periods.
 * Attributes on the private fields set the JSON names and date conversion, and the public
 * properties only forward to those fields. The key names match the ones
 * UserDeclarationToDictionaryExtensions writes. There the values are strings, with dates as
 * ddMMyyyy and numbers with leading zeroes trimmed; here they are typed.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Dto
{
    public class StatusUpdateMonthlyCaseDeclarationDto
    {
        /// <summary>
        /// DateTime is non-nullable, so a date absent from the JSON shows up as DateTime.MinValue
        /// rather than null. Testing for that value is how an unanswered section is detected.
        /// </summary>
        [JsonProperty("dateDebutStage")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _internshipStart;

        [JsonProperty("dateFinStage")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _internshipEnd;

        [JsonProperty("dateDebutMaladie")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _sickLeaveStart;

        [JsonProperty("dateFinMaladie")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _sickLeaveEnd;

        /// <summary>
        /// Maternity, retirement and disability carry a start date only, matching the single-date
        /// sections of the outgoing dictionary.
        /// </summary>
        [JsonProperty("dateDebutMaternite")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _maternityLeaveStart;

        [JsonProperty("dateRetraite")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _retirementStart;

        [JsonProperty("dateInvalidite")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _disabilityStart;

        /// <summary>
        /// dateFinRech and motifFinRech belong together. The outgoing dictionary writes both only
        /// when the job-search answer is NO.
        /// </summary>
        [JsonProperty("dateFinRech")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _lookingForAJobEnd;

        /// <summary>
        /// Received as an int, whereas the outgoing dictionary sends a code string obtained from
        /// StopLookingForAJobReasonHelper.
        /// </summary>
        [JsonProperty("motifFinRech")]
        private int _lookingForAJobEndReason;

        /// <summary>
        /// Hours and salary are whole ints. A missing key leaves 0, which cannot be told apart from
        /// a declared zero.
        /// </summary>
        [JsonProperty("nbHeuresTrav")]
        private int _workedHours;

        [JsonProperty("montSalaire")]
        private int _salary;

        /// <summary>
        /// Periods deserialize into StatusUpdateISPeriodDto. A missing key leaves the list null,
        /// not empty.
        /// </summary>
        [JsonProperty("periodes")]
        private List<StatusUpdateISPeriodDto> _ISWorkedPeriod;

        /// <summary>
        /// The properties pass values straight through with no validation, so any date or number is
        /// accepted, including MinValue and negative values.
        /// </summary>
        public DateTime InternshipStart
        {
            get
            {
                return _internshipStart;
            }
            set
            {
                _internshipStart = value;
            }
        }

        public DateTime InternshipEnd
        {
            get
            {
                return _internshipEnd;
            }
            set
            {
                _internshipEnd = value;
            }
        }

        public DateTime SickLeaveStart
        {
            get
            {
                return _sickLeaveStart;
            }
            set
            {
                _sickLeaveStart = value;
            }
        }

        public DateTime SickLeaveEnd
        {
            get
            {
                return _sickLeaveEnd;
            }
            set
            {
                _sickLeaveEnd = value;
            }
        }

        public DateTime MaternityLeaveStart
        {
            get
            {
                return _maternityLeaveStart;
            }
            set
            {
                _maternityLeaveStart = value;
            }
        }

        public DateTime RetirementStart
        {
            get
            {
                return _retirementStart;
            }
            set
            {
                _retirementStart = value;
            }
        }

        public DateTime DisabilityStart
        {
            get
            {
                return _disabilityStart;
            }
            set
            {
                _disabilityStart = value;
            }
        }

        public DateTime LookingForAJobEnd
        {
            get
            {
                return _lookingForAJobEnd;
            }
            set
            {
                _lookingForAJobEnd = value;
            }
        }

        public int LookingForAJobEndReason
        {
            get
            {
                return _lookingForAJobEndReason;
            }
            set
            {
                _lookingForAJobEndReason = value;
            }
        }

        public int WorkedHours
        {
            get
            {
                return _workedHours;
            }
            set
            {
                _workedHours = value;
            }
        }

        public int Salary
        {
            get
            {
                return _salary;
            }
            set
            {
                _salary = value;
            }
        }

        public List<StatusUpdateISPeriodDto> ISWorkedPeriod
        {
            get
            {
                return _ISWorkedPeriod;
            }
            set
            {
                _ISWorkedPeriod = value;
            }
        }
    }
}
