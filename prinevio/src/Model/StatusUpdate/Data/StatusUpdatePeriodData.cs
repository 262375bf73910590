using System;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Model.User.Enum;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.StatusUpdate.Data
{
    public class StatusUpdatePeriodData
    {
        /// <summary>
        /// The start date for this declaration period.
        /// </summary>
        private readonly DateTime _startDate;

        /// <summary>
        /// The end date for this declaration period.
        /// </summary>
        private readonly DateTime _endDate;

        /// <summary>
        /// The payment for this declaration period's date.
        /// </summary>
        private readonly DateTime _paymentDate;

        public StatusUpdatePeriodData()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:prinevio.Sources.Model.StatusUpdate.Data.StatusUpdatePeriodData"/> class.
        /// </summary>
        /// <param name="startDate">Start date.</param>
        /// <param name="endDate">End date.</param>
        /// <param name="paymentDate">Payment date.</param>
        public StatusUpdatePeriodData(DateTime startDate, DateTime endDate, DateTime paymentDate)
        {
            _startDate = startDate;
            _endDate = endDate;
            _paymentDate = paymentDate;
        }

        /// <summary>
        /// Gets the start date of the declaration period.
        /// The start date of the property will always start at 00:00:00.
        /// </summary>
        /// <value>The start date.</value>
        public DateTime StartDate => _startDate.Date.Add(new TimeSpan(0, 0, 0));

        /// <summary>
        /// Gets the end date of the declaration period.
        /// The end date of the property will always start at 23:59:59.
        /// </summary>
        /// <value>The end date.</value>
        public DateTime EndDate => _endDate.Date.Add(new TimeSpan(23, 59, 59));

        /// <summary>
        /// Gets the payment date of the declaration period.
        /// The payment date of the property will always start at 23:59:59.
        /// </summary>
        /// <value>The payment date.</value>
        public DateTime PaymentDate => _paymentDate.Date.Add(new TimeSpan(23, 59, 59));

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public StatusUpdateState State
        {
            get
            {
                // Today is taken at 23:59:59, so the period counts as open from its start day
                // through the whole of its end day.
                var currentTime = CurrentClock.Now.Date.Add(new TimeSpan(23, 59, 59));

                // OPEN only when today falls within the bounds, both ends included; any other day,
                // before or after, is CLOSE.
                if (DateTime.Compare(currentTime, StartDate) >= 0 &&
                    DateTime.Compare(currentTime, EndDate) <= 0)
                {
                    return StatusUpdateState.OPEN;
                }

                return StatusUpdateState.CLOSE;
            }
        }

        [SuppressMessage("Diagnostics", "T011 : Missing or empty Object Hash code method override.")]
        public override bool Equals(object obj)
        {
            if (obj != null)
            {
                // A non-null object of another type makes this cast throw InvalidCastException
                // instead of returning false.
                StatusUpdatePeriodData period = (StatusUpdatePeriodData)obj;
                // Compares the normalized dates, so instances that differ only in time of day are
                // equal, and the hash uses the same three values.
                return StartDate.Equals(period.StartDate) && EndDate.Equals(period.EndDate) && PaymentDate.Equals(period.PaymentDate);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(StartDate, EndDate, PaymentDate);
        }

        /// <summary>
        /// Converts the <see cref="T:prinevio.Sources.Model.StatusUpdate.Data.StatusUpdatePeriodData"/> instance to string.
        /// </summary>
        /// <returns>The string.</returns>
        public override string ToString()
        {
            return $"[StartDate={StartDate}, EndDate={EndDate}, PaymentDate={PaymentDate}, State={State}]";
        }
    }
}
