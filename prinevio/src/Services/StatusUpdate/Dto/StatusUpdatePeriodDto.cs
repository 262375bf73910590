/*
 * Describes one status update window and works out whether it is open today. Raw dates from the
 * JSON are normalized on read: the start to midnight, and the end and payment dates to 23:59:59.
 * State compares today's date at 23:59:59 against that range, and equality, hashing and ToString
 * all go through the normalized getters.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using prinevio.Sources.Services.StatusUpdate.Enum;
using NormeZo.Commons.Services.Converter;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Services.StatusUpdate.Dto
{
	public class StatusUpdatePeriodDto
	{
		[JsonProperty("debut"), JsonConverter(typeof(JsonDateConverterDDMMYYYY))]
		private DateTime _startDate;


		[JsonProperty("fin"), JsonConverter(typeof(JsonDateConverterDDMMYYYY))]
		private DateTime _endDate;


		[JsonProperty("paiement"), JsonConverter(typeof(JsonDateConverterDDMMYYYY))]
		private DateTime _paymentDate;

        /// <summary>
        /// Json.NET uses this public parameterless constructor and then fills the private fields
        /// from "debut", "fin" and "paiement".
        /// </summary>
        public StatusUpdatePeriodDto()
		{
		}
		
		public StatusUpdatePeriodDto(DateTime startDate, DateTime endDate, DateTime paymentDate)
		{
			_startDate = startDate;
            _endDate = endDate;
			_paymentDate = paymentDate;
		}

		public DateTime StartDate
		{
			get
			{
				return _startDate.Date.Add(new TimeSpan(0, 0, 0));
			}
		}

        public DateTime EndDate
		{
			get
			{
				return _endDate.Date.Add(new TimeSpan(23, 59, 59));
			}
		}

		public DateTime PaymentDate
		{
			get
			{
                return _paymentDate.Date.Add(new TimeSpan(23, 59, 59));
			}
		}

		public StatusUpdateStateEnum State
		{
			get
			{			
				// Example: with a start of 5 March and an end of 10 March, on 10 March the current
				// value 10 March 23:59:59 equals EndDate, so the result is OPEN; on 4 March it
				// falls before 5 March 00:00, so the result is CLOSE. Any day outside the range,
				// before or after it, yields CLOSE.
				var currentDate = CurrentClock.Now.Date.Add(new TimeSpan(23, 59, 59));
				
				if (DateTime.Compare(currentDate, StartDate) >= 0 
				    && DateTime.Compare(currentDate, EndDate) <= 0)
				{
					return StatusUpdateStateEnum.OPEN;
				}
				else if (DateTime.Compare(currentDate, StartDate) < 1)
				{
					return StatusUpdateStateEnum.CLOSE;
				}
				else
				{
					return StatusUpdateStateEnum.CLOSE;
				}
			}
		}

        public override bool Equals(object obj)
        {
            if(obj != null)
            {
                var period = (StatusUpdatePeriodDto)obj;
                return StartDate.Equals(period.StartDate) && EndDate.Equals(period.EndDate) && PaymentDate.Equals(period.PaymentDate);
            }
            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (StartDate.GetHashCode() * 397 ^ EndDate.GetHashCode()) * 397 ^ PaymentDate.GetHashCode();
            }
        }

        public override string ToString()
        {
            return string.Format("[StartDate={0}, EndDate={1}, PaymentDate={2}, State={3}]", StartDate, EndDate, PaymentDate, State);
        }
	}
}
