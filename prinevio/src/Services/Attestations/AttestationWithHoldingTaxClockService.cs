/*
 * Supplies the current year and the first year of the withholding-tax attestation range, and never
 * lets either go below the test start year.
 */
using System;


namespace prinevio.Sources.Services.Attestations
{
    public class AttestationWithHoldingTaxClockService : IAttestationWithHoldingTaxClockService
    {
        private const int START_YEAR_FOR_TEST = 2018;
        private const int START_YEAR_FOR_PROD = 2019;

        /// <summary>
        /// The clock year is clamped upward, so a clock reading 2017 yields 2018 and later years
        /// pass through unchanged. The method is virtual, so a subclass can replace the clock.
        /// </summary>
        public virtual int GetCurrentYear()
        {
            var year = DateTime.Now.Year;
            if (year <= START_YEAR_FOR_TEST)
            {
                year = START_YEAR_FOR_TEST;
            }
            return year;
        }

        /// <summary>
        /// With the base GetCurrentYear, this returns 2018 only when the year is exactly 2018. Any
        /// later year gives 2019.
        /// </summary>
        public virtual int GetStartYear()
        {
            var year = GetCurrentYear();
            if (year <= START_YEAR_FOR_TEST)
            {
                return START_YEAR_FOR_TEST;
            }
            return START_YEAR_FOR_PROD;
        }
    }
}
