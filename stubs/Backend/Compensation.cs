// Stand-in for the back-end servers: compensation (payments and debts, the back-to-work
// simulator), the allocation request and its review consent, and attestations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using prinevio.Configuration.Sources.Constants;
using static StandIn.Backend.BackendServer;

namespace StandIn.Backend
{
	internal static class Compensation
	{
		private static readonly Dictionary<string, string> AttestationTitles = new()
		{
			["PA"] = "Attestation de paiement", ["DP"] = "Attestation du dernier paiement",
			["PI"] = "Attestation de période d'indemnisation", ["FI"] = "Attestation fiscale",
			["CR"] = "Attestation pour la caisse de retraite", ["SI"] = "Attestation de situation",
			["LF"] = "Attestation de périodes d'inscription", ["EF"] = "Attestation d'éligibilité à l'emploi franc",
			["PS"] = "Attestation de prélèvement à la source"
		};

		public static void Map(Routes routes, State state)
		{
			var data = state.Compensation;
			routes.User.MapGet(P(ServicesUrlConstants.URL_FILE_BENEFICIARY_PAYMENTS_AND_DEBTS), () =>
				Json(new JsonObject { ["paiements"] = data["paiements"].DeepClone(), ["creances"] = data["creances"].DeepClone() }));

			routes.Client.MapPost(P(ServicesUrlConstants.URL_FILE_BENEFICIARY_BACK_TO_WORK_SIMULATOR), async (HttpRequest request) =>
				await Body(request) is { } query ? Simulate(query) : Results.BadRequest());

			routes.User.MapGet(P(ServicesUrlConstants.URL_ALLOCATION_REQUEST), () => Json(data["dal"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_ALLOCATION_REQUEST_ELIGIBILITY), () => Json(data["eligibilite"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_ALLOCATION_REQUEST_CONSENT_TO_REVIEW), () => Json(data["consentement"]));
			routes.User.MapPost(P(ServicesUrlConstants.URL_ALLOCATION_REQUEST_SET_CONSENT_ORIGIN), async (HttpRequest request) =>
			{
				var origin = Str((await Body(request))?["origineSaisie"]);
				if (string.IsNullOrEmpty(origin))
					return Results.BadRequest();
				var consent = data["consentement"].AsObject();
				consent["statutConsentement"] = "ACC";
				consent["dateSaisieConsentement"] = Format(DateTime.Now, "yyyy-MM-ddTHH:mm:ss");
				consent["origineSaisie"] = origin;
				return Json(new JsonObject { ["dateSaisieConsentement"] = Str(consent["dateSaisieConsentement"]) });
			});

			routes.User.MapPost(P(ServicesUrlConstants.URL_ATTESTATION_PDF), async (HttpRequest request) =>
			{
				var (status, title, lines) = Attestation(state, await Body(request));
				return status == 200 ? Pdf(title, lines) : Results.StatusCode(status);
			});
			routes.User.MapPost(P(ServicesUrlConstants.URL_ATTESTATION_COURRIER), async (HttpRequest request) =>
			{
				var (status, title, lines) = Attestation(state, await Body(request));
				if (status != 200)
					return Results.StatusCode(status);
				// Sent by post: the letter joins the mailbox.
				var today = Format(DateTime.Today, "yyyyMMdd");
				state.Letters["courriers"].AsArray().Insert(0, new JsonObject
				{
					["idDn"] = State.NewId("CR"), ["cmod"] = "ATTEST", ["lmod"] = title,
					["codeCanalDiffusion"] = "COU", ["lCanalDiffusion"] = "Courrier postal",
					["dateEnvoi"] = today, ["dateDiffusion"] = today, ["texte"] = new JsonArray(lines.Select(l => (JsonNode)l).ToArray())
				});
				return Json(new JsonObject());
			});
		}

		/// <summary>
		/// While working again, the monthly allowance is the full month's allowance less 70% of the
		/// gross pay, within the former gross monthly pay; unpaid days stay in the remaining rights.
		/// </summary>
		private static IResult Simulate(JsonObject query)
		{
			var dailySalary = Num(query["salaireBrutJournalier"]);
			var dailyAllowance = Bool(query["estSimuTauxReduit"]) && Num(query["allocationJournaliereTauxReduit"]) > 0
				? Num(query["allocationJournaliereTauxReduit"]) : Num(query["allocationBruteJournaliere"]);
			var pay = Num(query["gainBrut"]);
			var remainingDays = (int)Num(query["dureeReliquat"]);
			if (dailySalary <= 0 || dailyAllowance <= 0 || pay < 0)
				return Results.BadRequest();
			var due = Math.Min(30 * dailyAllowance - 0.7 * pay, 30.42 * dailySalary - pay);
			var paidDays = Math.Min(30, remainingDays > 0 ? remainingDays : 30);
			paidDays = Math.Min(paidDays, (int)Math.Floor(due / dailyAllowance));
			if (paidDays <= 0)
				return Results.StatusCode(StatusCodes.Status412PreconditionFailed);
			var allowance = paidDays * dailyAllowance;
			var result = new JsonObject
			{
				["allocationMensuelle"] = Math.Round(allowance, 2),
				["montantCRC"] = Math.Round(0.03 * dailySalary * paidDays, 2),
				["montantCSG"] = Math.Round(0.062 * 0.9825 * allowance, 2),
				["montantCRDS"] = Math.Round(0.005 * 0.9825 * allowance, 2)
			};
			if (remainingDays > 0)
				result["soldePrevisionnelReliquat"] = remainingDays - paidDays;
			return Json(result);
		}

		/// <summary>
		/// The attestation asked for, made from the file: 422 for a bad request, 403 when the file
		/// has nothing to attest.
		/// </summary>
		private static (int Status, string Title, List<string> Lines) Attestation(State state, JsonObject body)
		{
			var type = Str(body?["typeAttestation"]) ?? "";
			if (!AttestationTitles.TryGetValue(type, out var title))
				return (422, null, null);
			DateTime? Bound(string text, bool end)
			{
				if (string.IsNullOrEmpty(text))
					return null;
				if (Date(text, "yyyyMM") is { } month)
					return end ? month.AddMonths(1).AddDays(-1) : month;
				return Date(text, "yyyy-MM-dd") ?? DateTime.MaxValue;
			}
			var from = Bound(Str(body["debutDePeriode"]), false);
			var to = Bound(Str(body["finDePeriode"]), true);
			if (from == DateTime.MaxValue || to == DateTime.MaxValue || from > to)
				return (422, null, null);

			var civil = state.Profile["etatCivil"];
			var lines = new List<string>
			{
				$"{Str(civil["libelleCivilite"])} {Str(civil["prenom"])} {Str(civil["nomPatronymique"])}",
				$"Identifiant : {Str(state.Profile["dossier"]["rsin"])}",
				$"Fait le {Format(DateTime.Today, "dd/MM/yyyy")}", ""
			};
			var payments = state.Compensation["paiements"].AsArray().Select(p => (Date: DateTime.Parse(Str(p["date"])), Payment: p)).OrderBy(p => p.Date).ToList();
			var registered = DateTime.Parse(Str(state.Profile["inscription"]["dateInscription"]));
			var decision = state.Compensation["dal"]["decision"];
			switch (type)
			{
				case "PA":
				case "DP":
				case "FI":
				case "PS":
					if (type == "DP")
						payments = payments.Skip(Math.Max(0, payments.Count - 1)).ToList();
					else if (type == "FI" && from == null)
						payments = payments.Where(p => p.Date.Year == DateTime.Today.Year - 1).ToList();
					else
						payments = payments.Where(p => (from == null || p.Date >= from) && (to == null || p.Date <= to)).ToList();
					if (type == "PS")
						payments = payments.Where(p => Num(p.Payment["montantPrelevementALaSource"]) > 0).ToList();
					if (payments.Count == 0)
						return (403, null, null);
					foreach (var (date, payment) in payments)
						lines.Add(type == "PS"
							? $"{Format(date, "dd/MM/yyyy")} : prélèvement à la source {Money(Num(payment["montantPrelevementALaSource"]))} (taux {Num(payment["tauxPrelevementALaSource"])} %)"
							: $"{Format(date, "dd/MM/yyyy")} : allocations {Money(Num(payment["montantAllocations"]))}, versé {Money(Num(payment["montantPaiement"]))}");
					lines.Add("");
					lines.Add(type == "PS"
						? $"Total prélevé : {Money(payments.Sum(p => Num(p.Payment["montantPrelevementALaSource"])))}"
						: $"Total des allocations : {Money(payments.Sum(p => Num(p.Payment["montantAllocations"])))}");
					break;
				case "PI":
				case "CR":
					lines.Add($"Indemnisé(e) au titre de l'allocation {Str(decision["typeDemandee"])} depuis le {Format(DateTime.Parse(Str(decision["datePremierJourIndemnisable"])), "dd/MM/yyyy")}.");
					lines.Add($"Allocation journalière brute : {Money(Num(state.Profile["indemnisation"]["montantReliquatBrutJour"]))}");
					lines.Add($"Jours restant à indemniser : {Num(state.Profile["indemnisation"]["dureeReliquat"])}");
					break;
				case "SI":
				case "LF":
					lines.Add($"Inscrit(e) comme demandeur d'emploi depuis le {Format(registered, "dd/MM/yyyy")}, catégorie {Num(state.Profile["inscription"]["categorieIndividu"])}.");
					if (type == "LF")
						lines.Add($"Période d'inscription : du {Format(registered, "dd/MM/yyyy")} au {Format(DateTime.Today, "dd/MM/yyyy")}.");
					break;
				case "EF":
					if (registered > DateTime.Today.AddMonths(-6))
						return (403, null, null);
					lines.Add($"Inscrit(e) depuis plus de six mois (depuis le {Format(registered, "dd/MM/yyyy")}) : éligible à l'emploi franc.");
					break;
			}
			return (200, title, lines);
		}
	}
}
