/*
 * Plain mutable record of one debt entry, filled field by field from the service DTO in
 * PaymentsAndDebtsData.FromDto.
 */
using System;

namespace prinevio.Sources.Model.PaymentsAndDebts
{
    public class DebtsData
    {
        public DateTime Date { get; set; }

        public string Reason { get; set; }

        public double InitialAmount { get; set; }

        public double ResultedAmount { get; set; }

        public string Id { get; set; }
    }
}
