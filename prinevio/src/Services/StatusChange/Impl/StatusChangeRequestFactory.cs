/*
 * Builds the string parameter maps sent to load and to save a status change. Both requests start
 * from the same base map of identifiers and credentials. A save then looks up a filler by the
 * declaration's exact runtime type and lets it add the change-specific keys. The fillers turn
 * dates and enum answers into the short text codes that the map carries.
 */
using System;
using System.Collections.Generic;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using SeldeTo.Core.Model;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;

namespace prinevio.Sources.Services.StatusChange.Impl
{
    public class StatusChangeRequestFactory
    {
        /// <summary>
        /// Parameter keys shared by the fillers. Each filler adds any key at most once, which
        /// matters because Dictionary.Add throws on a duplicate key.
        /// </summary>
        private const string NATURE_CHANGEMENT = "natureChangement";
        private const string DEBUT_PERIODE = "debutDePeriode";
        private const string FIN_PERIODE = "finDePeriode";
        private const string RECHERCHE_EMPLOI = "rechercheEmploi";
        private const string TYPE_CONTRAT = "typeContrat";
        private const string INTENSITE = "intensite";

        /// <summary>
        /// Maps an event type to the method that writes its fields. It is filled once in the
        /// constructor and only read afterwards.
        /// </summary>
        private readonly IDictionary<Type, Filler> _handlers;

        public StatusChangeRequestFactory()
        {
            _handlers = new Dictionary<Type, Filler>() {
                {typeof(RetirementDepartureStatusChangeEvent), RetirementDepartureFiller},
                {typeof(SinglePeriodStatusChangeEvent), SinglePeriodFiller},
                {typeof(AbsenceStatusChangeEvent), AbsenceFiller},
                {typeof(ReturnToWorkStatusChangeEvent), ReturnToWorkFiller}
            };
        }

        /// <summary>
        /// A load request carries only the base parameters.
        /// </summary>
        public IDictionary<string, string> createLoadRequest(ILoginCredentials credentials, string idRci)
        {
            return createRequest(credentials, idRci);
        }

        public IDictionary<string, string> createSaveRequest(ILoginCredentials credentials, string idRci, IStatusChangeEvent declaration)
        {
            var parameters = createRequest(credentials, idRci);

            // A null declaration is allowed and also yields just the base parameters.
            if (declaration != null)
            {
                Filler handler;
                // The lookup uses the exact runtime type. A subclass of a registered event, or an
                // unregistered event, therefore gets no filler, and the map comes back with only
                // the base parameters.
                if (_handlers.TryGetValue(declaration.GetType(), out handler))
                {
                    handler(declaration, parameters);
                }
            }

            return parameters;
        }

        private static void RetirementDepartureFiller(IStatusChangeEvent declaration, IDictionary<string, string> parameters)
        {
            var dec = (RetirementDepartureStatusChangeEvent)declaration;
            parameters.Add(NATURE_CHANGEMENT, dec.StatusChangeType);
            parameters.Add(DEBUT_PERIODE, formatDate(dec.StartDate.Value));
            parameters.Add(RECHERCHE_EMPLOI, formatIsLookingForAJob(dec.IsLookingForAJob.Value));
        }

        private static void SinglePeriodFiller(IStatusChangeEvent declaration, IDictionary<string, string> parameters)
        {
            var dec = (SinglePeriodStatusChangeEvent)declaration;
            SinglePeriodFilter(dec.StatusChangeType, dec.StartDate.Value, dec.EndDate.Value, dec.HasEndDate, dec.IsLookingForAJob.Value, parameters);
        }

        private static void AbsenceFiller(IStatusChangeEvent declaration, IDictionary<string, string> parameters)
        {
            var dec = (AbsenceStatusChangeEvent)declaration;
            // An absence is always sent with an end date, whereas the single-period filler passes
            // the event's own HasEndDate flag.
            SinglePeriodFilter(dec.StatusChangeType, dec.StartDate.Value, dec.EndDate.Value, true, dec.IsLookingForAJob.Value, parameters);
        }

        /// <summary>
        /// Shared by the single-period and absence fillers. The end date is ignored unless
        /// hasEndDate is true, so otherwise the map has no finDePeriode key.
        /// </summary>
        private static void SinglePeriodFilter(string statusChangeType, DateTime startDate, DateTime endDate, bool hasEndDate, StatusChangeAnswerState isLookingForAJob, IDictionary<string, string> parameters)
        {
            parameters.Add(NATURE_CHANGEMENT, statusChangeType);
            parameters.Add(DEBUT_PERIODE, formatDate(startDate));
            if (hasEndDate)
            {
                parameters.Add(FIN_PERIODE, formatDate(endDate));
            }
            parameters.Add(RECHERCHE_EMPLOI, formatIsLookingForAJob(isLookingForAJob));
        }

        private static void ReturnToWorkFiller(IStatusChangeEvent declaration, IDictionary<string, string> parameters)
        {
            var dec = (ReturnToWorkStatusChangeEvent)declaration;

            parameters.Add(NATURE_CHANGEMENT, dec.StatusChangeType);
            parameters.Add(DEBUT_PERIODE, formatDate(dec.StartDate.Value));


            // Only a CDD contract sends an end date, so a request for any other contract type has
            // no finDePeriode key.
            if (dec.ContractType.Value == StatusChangeContractType.CDD)
            {
                parameters.Add(FIN_PERIODE, formatDate(dec.EndDate.Value));
            }

            parameters.Add(TYPE_CONTRAT, formatContractType(dec.ContractType.Value));
            parameters.Add(INTENSITE, formatWorkTime(dec.WorkTime.Value));
            parameters.Add(RECHERCHE_EMPLOI, formatIsLookingForAJob(dec.IsLookingForAJob.Value));
        }

        private static IDictionary<string, string> createRequest(ILoginCredentials credentials, string idRci)
        {
            // The user id is upper-cased with the current culture. A null credentials object or a
            // null UserId throws before any map is returned.
            IDictionary<string, string> parameters = new Dictionary<string, string>() {
                            { "idRci", idRci },
                            { "rsin", credentials.UserId.ToUpper() },
                            { "codePostal", credentials.PostCode },
                            { "media", "M" },
                        };
            return parameters;
        }

        private static string formatDate(DateTime date)
        {
            // Writes a four-digit year followed by a two-digit month and day, with no separators;
            // the time of day is dropped.
            return date.ToString("yyyyMMdd");
        }

        private static string formatIsLookingForAJob(StatusChangeAnswerState value)
        {
            switch (value)
            {
                case StatusChangeAnswerState.YES:
                    return "O";
                case StatusChangeAnswerState.NO:
                    return "N";
                // Any answer other than YES or NO becomes null, and that null is stored as the
                // parameter value rather than leaving the key out.
                default:
                    return null;
            }
        }

        private static string formatContractType(StatusChangeContractType value)
        {
            switch (value)
            {
                case StatusChangeContractType.CDI:
                    return "1";
                case StatusChangeContractType.CDD:
                    return "2";
                default:
                    // The codes are tied to the enum members by name in the switch and not to
                    // their numeric values, so renumbering the enum does not change what is sent.
                    return null;
            }
        }

        private static string formatWorkTime(StatusChangeWorkTime value)
        {
            switch (value)
            {
                case StatusChangeWorkTime.FULL:
                    return "1";
                case StatusChangeWorkTime.PARTIAL:
                    return "2";
                // Like the other formatters, a work time not listed here yields a null parameter
                // value.
                default:
                    return null;
            }
        }
    }
}
