/*
 * Turns a status change declaration into the flat string dictionary that is posted as the save
 * request body. The constructor maps each supported event type to a static filler, and
 * createSaveRequest looks up the declaration's exact runtime type and lets that filler add the
 * fields. Dates are written as yyyyMMdd and answers and enums as short codes. The end of period is
 * added only when the case calls for it.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Model.StatusChange.Declaration.Events;

namespace prinevio.Sources.Services.StatusChange
{
    public class StatusChangeRequestFactory
    {
        private const string NATURE_CHANGEMENT = "natureChangement";
        private const string DEBUT_PERIODE     = "debutDePeriode";
        private const string FIN_PERIODE       = "finDePeriode";
        private const string RECHERCHE_EMPLOI  = "rechercheEmploi";
        private const string TYPE_CONTRAT      = "typeContrat";
        private const string INTENSITE         = "intensite";

        /// <summary>
        /// Keyed by exact type, so a subclass of a registered event type finds no handler.
        /// </summary>
        private readonly IDictionary<Type, Filler> _handlers;

        public StatusChangeRequestFactory()
        {
            _handlers = new Dictionary<Type, Filler>();
            _handlers.Add(typeof(RetirementDepartureStatusChangeEvent), RetirementDepartureFiller);
            _handlers.Add(typeof(SinglePeriodStatusChangeEvent), SinglePeriodFiller);
            _handlers.Add(typeof(AbsenceStatusChangeEvent), AbsenceFiller);
            _handlers.Add(typeof(ReturnToWorkStatusChangeEvent), ReturnToWorkFiller);
        }

        /// <summary>
        /// A null declaration or an unregistered type gives an empty dictionary rather than an
        /// error.
        /// </summary>
        public IDictionary<string, string> createSaveRequest(IStatusChangeEvent declaration)
        {
            IDictionary<string, string> parameters = new Dictionary<string, string>();
            if (declaration != null)
            {
                Filler handler;
                bool hasHandler = _handlers.TryGetValue(declaration.GetType(), out handler);
                if (hasHandler)
                {
                    handler(declaration, parameters);
                }
            }
            return parameters;
        }

        private static void RetirementDepartureFiller(IStatusChangeEvent declaration, IDictionary<string, string> parameters)
        {
            // The cast cannot fail because each filler is reached only through its own type key.
            // The .Value reads throw InvalidOperationException when a nullable field is unset.
            RetirementDepartureStatusChangeEvent ev = (RetirementDepartureStatusChangeEvent)declaration;
            parameters.Add(NATURE_CHANGEMENT, ev.StatusChangeType);
            parameters.Add(DEBUT_PERIODE, formatDate(ev.StartDate.Value));
            parameters.Add(RECHERCHE_EMPLOI, formatIsLookingForAJob(ev.IsLookingForAJob.Value));
        }

        private static void SinglePeriodFiller(IStatusChangeEvent declaration, IDictionary<string, string> parameters)
        {
            SinglePeriodStatusChangeEvent ev = (SinglePeriodStatusChangeEvent)declaration;
            SinglePeriodFilter(ev.StatusChangeType, ev.StartDate.Value, ev.EndDate.Value, ev.HasEndDate, ev.IsLookingForAJob.Value, parameters);
        }

        private static void AbsenceFiller(IStatusChangeEvent declaration, IDictionary<string, string> parameters)
        {
            AbsenceStatusChangeEvent ev = (AbsenceStatusChangeEvent)declaration;
            // Passing true means an absence always sends finDePeriode.
            SinglePeriodFilter(ev.StatusChangeType, ev.StartDate.Value, ev.EndDate.Value, true, ev.IsLookingForAJob.Value, parameters);
        }

        /// <summary>
        /// Shared by the single-period and absence fillers. Dictionary.Add would throw on a
        /// repeated key, so each field is added once.
        /// </summary>
        private static void SinglePeriodFilter(string statusChangeType, DateTime startDate, DateTime endDate, bool hasEndDate, StatusChangeAnswerState isLookingForAJob, IDictionary<string, string> parameters)
        {
            parameters.Add(NATURE_CHANGEMENT, statusChangeType);
            parameters.Add(DEBUT_PERIODE, startDate.ToString("yyyyMMdd"));
            // Without an end date, the finDePeriode key is left out of the request rather than
            // sent empty.
            if (hasEndDate)
            {
                parameters.Add(FIN_PERIODE, endDate.ToString("yyyyMMdd"));
            }
            parameters.Add(RECHERCHE_EMPLOI, formatIsLookingForAJob(isLookingForAJob));
        }

        private static void ReturnToWorkFiller(IStatusChangeEvent declaration, IDictionary<string, string> parameters)
        {
            ReturnToWorkStatusChangeEvent ev = (ReturnToWorkStatusChangeEvent)declaration;
            parameters.Add(NATURE_CHANGEMENT, ev.StatusChangeType);
            parameters.Add(DEBUT_PERIODE, formatDate(ev.StartDate.Value));

            // Only a CDD contract carries an end date; for CDI the request has no finDePeriode.
            if (ev.ContractType.Value == StatusChangeContractType.CDD)
            {
                parameters.Add(FIN_PERIODE, formatDate(ev.EndDate.Value));
            }

            parameters.Add(TYPE_CONTRAT, formatContractType(ev.ContractType.Value));
            parameters.Add(INTENSITE, formatWorkTime(ev.WorkTime.Value));
            parameters.Add(RECHERCHE_EMPLOI, formatIsLookingForAJob(ev.IsLookingForAJob.Value));
        }

        /// <summary>
        /// Four-digit year, then two-digit month and day with no separators, giving an
        /// eight-character string.
        /// </summary>
        private static string formatDate(DateTime date)
        {
            return date.ToString("yyyyMMdd");
        }

        /// <summary>
        /// YES maps to "O" and NO to "N"; any other state yields null, which is then stored as a
        /// null value in the request.
        /// </summary>
        private static string formatIsLookingForAJob(StatusChangeAnswerState value)
        {
            switch (value)
            {
                case StatusChangeAnswerState.YES:
                    return "O";
                case StatusChangeAnswerState.NO:
                    return "N";
                default:
                    return null;
            }
        }

        /// <summary>
        /// CDI is sent as "1" and CDD as "2"; other values give null.
        /// </summary>
        private static string formatContractType(StatusChangeContractType value)
        {
            switch (value)
            {
                case StatusChangeContractType.CDI:
                    return "1";
                case StatusChangeContractType.CDD:
                    return "2";
                default:
                    return null;
            }
        }

        /// <summary>
        /// FULL is sent as "1" and PARTIAL as "2"; other values give null.
        /// </summary>
        private static string formatWorkTime(StatusChangeWorkTime value)
        {
            switch (value)
            {
                case StatusChangeWorkTime.FULL:
                    return "1";
                case StatusChangeWorkTime.PARTIAL:
                    return "2";
                default:
                    return null;
            }
        }
    }
}
