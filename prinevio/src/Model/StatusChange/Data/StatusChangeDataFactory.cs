/*
 * Creates the status-change entry that matches a two-letter code. Each code maps to a concrete
 * type, which is built by reflection.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Services.StatusChange.Dto;

namespace prinevio.Sources.Model.StatusChange.Data
{
    public class StatusChangeDataFactory
    {
        private readonly IDictionary<string, Type> _typesMap = new Dictionary<string, Type>();
        
        public StatusChangeDataFactory()
        {
            _typesMap["IN"] = typeof(AbsenceStatusChangeData);
            _typesMap["RT"] = typeof(RetirementDepartureStatusChangeData);
            _typesMap["MT"] = typeof(MaternityLeaveStatusChangeData);
            _typesMap["RA"] = typeof(ReturnToWorkStatusChangeData);
            _typesMap["SS"] = typeof(SickLeaveStatusChangeData);
            _typesMap["ST"] = typeof(TrainingDepartureStatusChangeData);
        }

        public IStatusChangeData create(string statusChangeKey, bool isPending, StatusChangeDto data)
        {
            // An unknown key returns null rather than throwing, but a null key makes
            // Dictionary.TryGetValue throw ArgumentNullException.
            if (!_typesMap.TryGetValue(statusChangeKey, out var type))
                return null;

            // CreateInstance looks for a constructor taking (bool, StatusChangeDto), so every
            // mapped type needs one.
            return (IStatusChangeData)Activator.CreateInstance(type, isPending, data);
        }
        
    }
}
