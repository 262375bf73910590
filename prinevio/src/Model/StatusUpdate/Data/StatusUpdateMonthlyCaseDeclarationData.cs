/*
 * Holds the monthly declaration model and its IS work periods, converted from transfer objects by
 * StatusUpdateMonthlyCaseDeclarationData.FromDto. Dates, hours, salary and the end reason are
 * copied value for value. The IS period list is rebuilt item by item through the
 * StatusUpdateISPeriodData constructor. A null transfer object gives null, and a null period list
 * stays null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Services.StatusUpdate.Commons.Dto;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.StatusUpdate.Data
{
    /// <summary>
    /// One worked period, held as five integers and an employer name. Its only constructor takes
    /// all six values, so no instance exists with some values left unset by a caller.
    /// </summary>
    public class StatusUpdateISPeriodData
    {
        public int Start { get; set; }

        public int End { get; set; }

        public int WorkedHours { get; set; }

        public int CachetNumber { get; set; }

        public int Salary { get; set; }

        public string Employer { get; set; }

        public StatusUpdateISPeriodData(int start,
                                        int end,
                                        int workedHours,
                                        int cachetNumber,
                                        int salary,
                                        string employer)
        {
            Start = start;
            End = end;
            WorkedHours = workedHours;
            CachetNumber = cachetNumber;
            Salary = salary;
            Employer = employer;

        }
    }

    public class StatusUpdateMonthlyCaseDeclarationData
    {
        public DateTime InternshipStart { get; set; }

        public DateTime InternshipEnd { get; set; }

        public DateTime SickLeaveStart { get; set; }

        public DateTime SickLeaveEnd { get; set; }
        
        public DateTime MaternityLeaveStart { get; set; }

        public DateTime RetirementStart { get; set; }

        public DateTime DisabilityStart { get; set; }

        public DateTime LookingForAJobEnd { get; set; }

        public int LookingForAJobEndReason { get; set; }

        public int WorkedHours { get; set; }

        public int Salary { get; set; }

        public List<StatusUpdateISPeriodData> ISWorkedPeriod { get; set; }

        public static StatusUpdateMonthlyCaseDeclarationData FromDto(StatusUpdateMonthlyCaseDeclarationDto dto)
        {
            if (dto != null)
            {
                // The dates are non-nullable DateTime values, so this copy carries whatever the
                // transfer object holds, including the DateTime default for a date it never set.
                StatusUpdateMonthlyCaseDeclarationData data = new StatusUpdateMonthlyCaseDeclarationData()
                {
                    InternshipStart = dto.InternshipStart,
                    InternshipEnd = dto.InternshipEnd,
                    SickLeaveStart = dto.SickLeaveStart,
                    SickLeaveEnd = dto.SickLeaveEnd,
                    MaternityLeaveStart = dto.MaternityLeaveStart,
                    RetirementStart = dto.RetirementStart,
                    DisabilityStart = dto.DisabilityStart,
                    LookingForAJobEnd = dto.LookingForAJobEnd,
                    LookingForAJobEndReason = dto.LookingForAJobEndReason,
                    WorkedHours = dto.WorkedHours,
                    Salary = dto.Salary
                };

                // Unlike the scalar values, the period list is rebuilt rather than shared. A null
                // list on the transfer object leaves ISWorkedPeriod null, not empty.
                if (dto.ISWorkedPeriod != null)
                {
                    data.ISWorkedPeriod = new List<StatusUpdateISPeriodData>();
                    foreach (StatusUpdateISPeriodDto isPeriod in dto.ISWorkedPeriod)
                    {
                        // Arguments follow the constructor's order: start, end, hours, cachet
                        // number, salary, employer. Swapping two of the int arguments would still
                        // compile, so keep this order in line with the constructor.
                        data.ISWorkedPeriod.Add(new StatusUpdateISPeriodData(
                            isPeriod.Start,
                            isPeriod.End,
                            isPeriod.WorkedHours,
                            isPeriod.CachetNumber,
                            isPeriod.Salary,
                            isPeriod.Employer
                        ));
                    }
                }

                return data;
            }
            return null;
        }
    }
}
