/*
 * Turns an allocation decision DTO into a model whose status is derived from the DTO's fields
 * rather than read from it. A rejection reason takes precedence, then a usable end date, then a
 * first day with a positive duration. Only accepted degressive decisions also get a
 * full-rate/reduced-rate split. FromDto is the only code here that sets
 * FullRateDegressiveCompensation, because its setter is private.
 */
using System;
using prinevio.Sources.Services.Allocation.Dto;

namespace prinevio.Sources.Model.AllocationRequest
{
    public class AllocationDecisionData
    {
        public AllocationDecisionStatus AllocationDecisionStatus { get; set; }
        public string AllocationRequestOriginCode{ get; set; }
        public string AllocationRequestType { get; set; }
        public DateTime AllocationRequestFirstDayCompensation { get; set; }
        public double AllocationRequestDailyCompensation { get; set; }
        public int AllocationRequestCompensationDuration { get; set; }
        public DateTime AllocationRequestCompensationEnd { get; set; }
        public string AllocationRequestRejectedReasonCode { get; set; }
        public string AllocationRequestRejectedReason { get; set; }
        public bool IsCompensationDegressive { get; set ; }
        public FullRateDegressiveCompensation FullRateDegressiveCompensation { get; private set; }
        public bool HasFullRateDegressiveCompensation => FullRateDegressiveCompensation != null;
        
        public static AllocationDecisionData FromDto(AllocationDecisionDto dto)
        {
            // A missing decision yields null, and callers such as AllocationRequestData.FromDto
            // store that null as is.
            if (dto == null)
            {
                return null;
            }

            var allocationDecision = new AllocationDecisionData
            {
                AllocationRequestOriginCode = dto.AllocationRequestOriginCode,
                AllocationRequestType = dto.AllocationRequestType,
                AllocationRequestFirstDayCompensation = dto.AllocationRequestFirstDayCompensation,
                AllocationRequestDailyCompensation = dto.AllocationRequestDailyCompensation,
                AllocationRequestCompensationDuration = dto.AllocationRequestCompensationDuration,
                AllocationRequestCompensationEnd = dto.AllocationRequestCompensationEnd,
                AllocationRequestRejectedReasonCode = dto.AllocationRequestRejectedReasonCode,
                AllocationRequestRejectedReason = dto.AllocationRequestRejectedReason,
                IsCompensationDegressive = dto.IsCompensationDegressive
            };
            
            // Any non-blank rejection reason makes the decision REJECTED, even when compensation
            // dates are also filled in.
            if (!string.IsNullOrWhiteSpace(allocationDecision.AllocationRequestRejectedReason))
            {
                allocationDecision.AllocationDecisionStatus = AllocationDecisionStatus.REJECTED;
            }
            else
            {
                // A date counts as set only when it lies strictly between DateTime.MinValue and
                // DateTime.MaxValue. An end date alone is enough to mark the decision ACCEPTED.
                if (allocationDecision.AllocationRequestCompensationEnd != default(DateTime)
                    && allocationDecision.AllocationRequestCompensationEnd > DateTime.MinValue
                    && allocationDecision.AllocationRequestCompensationEnd < DateTime.MaxValue)
                {
                    allocationDecision.AllocationDecisionStatus = AllocationDecisionStatus.ACCEPTED;
                }
                else if (allocationDecision.AllocationRequestFirstDayCompensation != default(DateTime)
                    && allocationDecision.AllocationRequestFirstDayCompensation > DateTime.MinValue
                    && allocationDecision.AllocationRequestFirstDayCompensation < DateTime.MaxValue
                    && allocationDecision.AllocationRequestCompensationDuration > 0)
                {
                    allocationDecision.AllocationDecisionStatus = AllocationDecisionStatus.ACCEPTED;
                }
                else
                {
                    // If there is neither a valid end date nor a valid first day with a duration
                    // above zero, the decision is NO_DECISION.
                    allocationDecision.AllocationDecisionStatus = AllocationDecisionStatus.NO_DECISION;
                }
            }
        
            // The split is built only for accepted, degressive decisions with a positive full-rate
            // duration; otherwise HasFullRateDegressiveCompensation is false.
            if (allocationDecision.AllocationDecisionStatus == AllocationDecisionStatus.ACCEPTED 
                && dto.IsCompensationDegressive 
                && dto.FullCompensationDuration > 0)
            {
                // The reduced duration is whatever remains after the full rate, floored at zero.
                // For example, 730 total and 182 full gives 548 reduced, while 100 total and 182
                // full gives 0.
                allocationDecision.FullRateDegressiveCompensation = new FullRateDegressiveCompensation
                {
                    FullRateDuration = dto.FullCompensationDuration,
                    ReducedRateDuration = Math.Max(0, dto.AllocationRequestCompensationDuration - dto.FullCompensationDuration)
                };
            }
            
            return allocationDecision;
        }
    }
}
