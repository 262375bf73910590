/*
 * Holds one monthly declaration for JSON exchange through Newtonsoft.Json: eight dates, an
 * end-of-search reason code, worked hours, a salary amount and a list of worked periods, each a
 * StatusUpdateISPeriodDto. As in that class, the JsonProperty attributes bind JSON keys to the
 * private fields, and the public properties pass values straight through. Nothing here checks that
 * a start date precedes its end or that the counts are positive.
 */
using Newtonsoft.Json;
using System;

using System.Collections.Generic;
using NormeZo.Commons.Services.Converter;

namespace prinevio.Sources.Services.StatusUpdate.Dto
{
    public class StatusUpdateMonthlyCaseDeclarationDto
    {
        /// <summary>
        /// Every date field goes through JsonDateConverterYYYYMMDD, so how dates are read and
        /// written comes from that converter rather than Newtonsoft's default date handling.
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
        /// DateTime is not nullable, so a date missing from the JSON stays at DateTime.MinValue,
        /// and code reading these properties cannot tell an absent date from that value.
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

        [JsonProperty("dateFinRech")]
        [JsonConverter(typeof(JsonDateConverterYYYYMMDD))]
        private DateTime _lookingForAJobEnd;

        /// <summary>
        /// The reason is a bare int code, and an absent key leaves it at 0.
        /// </summary>
        [JsonProperty("motifFinRech")]
        private int _lookingForAJobEndReason;

        [JsonProperty("nbHeuresTrav")]
        private int _workedHours;

        [JsonProperty("montSalaire")]
        private int _salary;

        /// <summary>
        /// Stays null until it is set or the JSON carries a "periodes" key, and each element is
        /// read with the keys declared on StatusUpdateISPeriodDto.
        /// </summary>
        [JsonProperty("periodes")]
        private List<StatusUpdateISPeriodDto> _ISWorkedPeriod;

        /// <summary>
        /// The parameterless constructor lets Newtonsoft create the instance before filling its
        /// fields.
        /// </summary>
        public StatusUpdateMonthlyCaseDeclarationDto()
        {

        }

        public DateTime InternshipStart
        {
            get { return _internshipStart; }

            set
            {
                _internshipStart = value;
            }
        }

        public DateTime InternshipEnd
        {
            get { return _internshipEnd; }

            set
            {
                _internshipEnd = value;
            }
        }

        public DateTime SickLeaveStart
        {
            get { return _sickLeaveStart; }

            set
            {
                _sickLeaveStart = value;
            }
        }

        public DateTime SickLeaveEnd
        {
            get { return _sickLeaveEnd; }

            set
            {
                _sickLeaveEnd = value;
            }
        }

        public DateTime MaternityLeaveStart
        {
            get { return _maternityLeaveStart; }

            set
            {
                _maternityLeaveStart = value;
            }
        }

        public DateTime RetirementStart
        {
            get { return _retirementStart; }

            set
            {
                _retirementStart = value;
            }
        }

        public DateTime DisabilityStart
        {
            get { return _disabilityStart; }

            set
            {
                _disabilityStart = value;
            }
        }

        public DateTime LookingForAJobEnd
        {
            get { return _lookingForAJobEnd; }

            set
            {
                _lookingForAJobEnd = value;
            }
        }

        public int LookingForAJobEndReason
        {
            get { return _lookingForAJobEndReason; }

            set
            {
                _lookingForAJobEndReason = value;
            }
        }

        public int WorkedHours
        {
            get { return _workedHours; }

            set
            {
                _workedHours = value;
            }
        }

        public int Salary
        {
            get { return _salary; }

            set
            {
                _salary = value;
            }
        }

        /// <summary>
        /// The getter hands out the same list instance, so items a caller adds or removes change
        /// this object directly.
        /// </summary>
        public List<StatusUpdateISPeriodDto> ISWorkedPeriod
        {
            get { return _ISWorkedPeriod; }

            set
            {
                _ISWorkedPeriod = value;
            }
        }
    }
}
