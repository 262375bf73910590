/*
 * Builds the client-side compensation state from the situation service's compensation and
 * senior-training DTOs. FromDto copies the raw amounts and dates first. It then maps the status
 * code onto a CompensationStatus and sets the two remaining flags with the private evaluation
 * helpers. Those helpers read only the copied fields, so the copy must happen before any
 * evaluation. Status codes not listed in the switch fall to NO_INFORMATIONS with both flags
 * cleared.
 */
using prinevio.Sources.Services.Situations.Dto;
using System;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Model.Compensation
{
    public class CompensationData
    {
        public CompensationStatus CompensationStatus { get; set; }
        public double MonthlyAmount { get; set; }
        public int RemainingDuration { get; set; }
        public bool HasRemaining { get; set; }
        public bool HasRemainingIS { get; set; }
        public DateTime AccountingDate { get; set; }
        public DateTime RemainingDate { get; set; }
        public double DailySalary { get; set; }
        public double DailyAllocation { get; set; }
        public string CompensationTypeCode { get; set; }
        public DateTime? CompensationExpirationDate { get; set; }
        public bool IsCompensationAreInProgress { get; set; }
        public int RemainingExtensionDurationSenior { get; set; }
        public int RemainingExtensionDaysSpent { get; set; }
        public int AllocationExtensionDurationSenior { get; set; }
        public DateTime EndDateCompensationIS { get; set; }
        public double ReducedDailyCompensation { get; set; }
        public DateTime ReducedCompensationStartDate { get; set; }
        public bool HasDegressiveCompensation { get; set; }

        /// <summary>
        /// Returns null for a null compensation DTO; a null senior DTO is accepted and leaves the
        /// three senior extension values at zero.
        /// </summary>
        public static CompensationData FromDto(CompensationSituationDto dto, SeniorTrainingSituationDto seniorDto)
        {
            if (dto == null)
            {
                return null;
            }

            var data = new CompensationData
            {
                MonthlyAmount = dto.MonthlyAmount,
                RemainingDuration = dto.RemainingDuration,
                AccountingDate = dto.AccountingDate,
                RemainingDate = dto.RemainingDate,
                DailySalary = dto.DailySalary,
                DailyAllocation = dto.DailyAllocation,
                CompensationTypeCode = dto.CompensationTypeCode,
                CompensationExpirationDate = dto.CompensationExpirationDate,
                IsCompensationAreInProgress = dto.IsCompensationAreInProgress,
                EndDateCompensationIS = dto.EndDateCompensationIS,
                ReducedDailyCompensation = dto.ReducedDailyCompensation,
                ReducedCompensationStartDate = dto.ReducedRateCompensationStartDate
            };
            // Computed after the object initializer because it reads ReducedDailyCompensation and
            // ReducedCompensationStartDate from the copied data rather than from the DTO.
            data.HasDegressiveCompensation = EvaluateHasDegressiveCompensation(dto.IsCompensationDegressive, data);

            if (seniorDto != null)
            {
                data.RemainingExtensionDurationSenior = seniorDto.RemainingExtensionDurationSenior;
                data.RemainingExtensionDaysSpent = seniorDto.RemainingExtensionDaysSpent;
                data.AllocationExtensionDurationSenior = seniorDto.AllocationExtensionDurationSenior;
            }

            switch (dto.StatusCode)
            {
                case "allocation-prochain-paiement":
                case "allocation-prochain-paiement-reliquat":
                case "allocation-dernier-paiement":
                case "allocation-dernier-paiement-reliquat":
                case "allocation-prochain-paiement-spectacle":
                case "allocation-dernier-paiement-spectacle":
                case "allocation-non-decisionnee-dernier-paiement":
                case "allocation-non-decisionnee-prochain-paiement":
                case "allocation-decisionnee-avec-indemnisation":
                case "allocation-decisionnee-avec-indemnisation-dernier-paiement":
                case "allocation-decisionnee-avec-indemnisation-prochain-paiement":
                case "allocation-decisionnee-avec-indemnisation-spectacle":
                case "allocation-decisionnee-avec-indemnisation-spectacle-dernier-paiement":
                case "allocation-decisionnee-avec-indemnisation-spectacle-prochain-paiement":
                case "allocation-decisionnee-sans-indemnisation":
                case "allocation-decisionnee-sans-indemnisation-dernier-paiement":
                case "allocation-decisionnee-sans-indemnisation-prochain-paiement":
                case "allocation-limite-atteinte-spectacle":
                case "allocation-limite-atteinte-spectacle-dernier-paiement":
                case "allocation-limite-atteinte-spectacle-prochain-paiement":
                case "allocation-cessation-reliquat":
                case "allocation-cessation-reliquat-dernier-paiement":
                case "allocation-cessation-reliquat-prochain-paiement":
                case "allocation-cessation":
                case "allocation-cessation-dernier-paiement":
                case "allocation-cessation-prochain-paiement":
                case "allocation-cessation-spectacle":
                case "allocation-cessation-spectacle-dernier-paiement":
                case "allocation-cessation-spectacle-prochain-paiement":

                    // Both flags are needed to choose between REMAINING and NO_INFORMATIONS when
                    // the payment does not qualify as sent.
                    bool remainingIS = EvaluateHasRemainingIS(data);
                    bool remaining = EvaluateHasRemaining(data);

                    // A payment counts as sent when the monthly amount is positive and the
                    // accounting date is set, the unset default being DateTime.MinValue. For
                    // example, an amount of 850 with a set accounting date gives SENT whatever the
                    // remaining flags are. An amount of 0 with RemainingDuration 12 and
                    // compensation in progress gives REMAINING, with HasRemaining true and
                    // HasRemainingIS false.
                    if (data.MonthlyAmount > 0 && data.AccountingDate > DateTime.MinValue
                                               && data.AccountingDate < DateTime.MaxValue
                                               && data.AccountingDate != default(DateTime))
                    {
                        data.CompensationStatus = CompensationStatus.SENT;
                        data.HasRemainingIS = EvaluateHasRemainingIS(data);
                        data.HasRemaining = EvaluateHasRemaining(data);
                    }
                    else if (remainingIS || remaining)
                    {
                        data.CompensationStatus = CompensationStatus.REMAINING;
                        data.HasRemainingIS = remainingIS;
                        data.HasRemaining = remaining;
                    }
                    else
                    {
                        data.CompensationStatus = CompensationStatus.NO_INFORMATIONS;
                        data.HasRemainingIS = false;
                        data.HasRemaining = false;
                    }

                    break;
                
                // This code never yields SENT: only the remaining flags decide between REMAINING
                // and NO_INFORMATIONS, whatever MonthlyAmount holds.
                case "allocation-montant-allocation-reliquat":
                    
                    bool hasRemaining = EvaluateHasRemainingIS(data);
                    bool remainingReliquat = EvaluateHasRemaining(data);

                    if (hasRemaining || remainingReliquat)
                    {
                        data.CompensationStatus = CompensationStatus.REMAINING;
                        data.HasRemainingIS = hasRemaining;
                        data.HasRemaining = remainingReliquat;
                    }
                    else
                    {
                        data.CompensationStatus = CompensationStatus.NO_INFORMATIONS;
                        data.HasRemainingIS = false;
                        data.HasRemaining = false;
                    }

                    break;

                case "allocation-suspendue-demission":
                case "allocation-suspendue-demission-dernier-paiement":
                case "allocation-suspendue-demission-prochain-paiement":
                    // Suspended codes get SUSPENDED regardless of the flags, which are still
                    // evaluated so callers can read any remaining rights.
                    data.CompensationStatus = CompensationStatus.SUSPENDED;
                    data.HasRemainingIS = EvaluateHasRemainingIS(data);
                    data.HasRemaining = EvaluateHasRemaining(data);

                    break;

                // Unknown or null status codes clear both flags so no stale remaining rights are
                // reported.
                default:
                    data.CompensationStatus = CompensationStatus.NO_INFORMATIONS;
                    data.HasRemainingIS = false;
                    data.HasRemaining = false;
                    break;
            }

            return data;
        }

        #region Evaluation methods

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this is true either when days remain and the
        /// compensation is in progress, or whenever HasRemainingIS holds. Within FromDto,
        /// HasRemaining is therefore set whenever HasRemainingIS is.
        /// </summary>
        private static bool EvaluateHasRemaining(CompensationData data)
        {
            return data.RemainingDuration > 0 && data.IsCompensationAreInProgress || EvaluateHasRemainingIS(data);
        }

        /// <summary>
        /// True only when no regular days remain (RemainingDuration zero or negative) and the IS
        /// end date is set and still ahead of the current clock time, which excludes the first
        /// clause of EvaluateHasRemaining. The result depends on when FromDto runs: the same DTO
        /// can give true today and false after the end date.
        /// </summary>
        private static bool EvaluateHasRemainingIS(CompensationData data)
        {
            return data.EndDateCompensationIS != default(DateTime)
                   && data.EndDateCompensationIS > CurrentClock.Now
                   && data.RemainingDuration <= 0 && data.EndDateCompensationIS > DateTime.MinValue &&
                   data.EndDateCompensationIS < DateTime.MaxValue;
        }

        /// <summary>
        /// Requires all three conditions: the degressive flag, a positive reduced daily amount and
        /// a set reduced-rate start date. For instance, the flag set with a reduced amount of 0
        /// gives false.
        /// </summary>
        private static bool EvaluateHasDegressiveCompensation(bool isCompensationDegressive, CompensationData data)
        {
            if (isCompensationDegressive && data.ReducedDailyCompensation > 0)
            {
                return data.ReducedCompensationStartDate != default(DateTime);
            }

            return false;
        }
        #endregion
    }
}
