// Stand-in for the back-end servers: the monthly declaration (classic, through Valteren or the
// older Brasabex services, and enriched), its calendar, changes of situation and the job
// suggestions drawn from a declaration.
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
	internal static class Declaration
	{
		private static readonly string[] Steps = { "ACTIVITES", "DEMARCHES", "AUTRES_INFORMATIONS", "SITUATIONS_PARTICULIERES", "VALIDATION" };
		private static readonly string[] DateFields = { "dateDebutStage", "dateFinStage", "dateDebutMaladie", "dateFinMaladie", "dateDebutMaternite", "dateRetraite", "dateInvalidite", "dateFinRech" };
		/// <summary>
		/// The code a declaration names a proof by (the app's labels), for the type of the document that
		/// answers it.
		/// </summary>
		private static readonly Dictionary<string, string> ProofCodes = new() { ["BDS"] = "PAY", ["AFS"] = "FST", ["AAM"] = "STA", ["AMT"] = "MAT", ["NPR"] = "RET", ["NPI"] = "INV" };
		private const int ProofUrlMinutes = 10;

		public static void Map(Routes routes, State state)
		{
			// Classic declaration, Brasabex services (form posts carrying the credentials).
			routes.Brasabex.MapPost(P(ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_CALENDAR), () =>
				Json(new JsonObject { ["datesActus"] = state.Declaration["calendrier"].DeepClone(), ["statut"] = 0, ["message"] = "" }));
			routes.Brasabex.MapPost(P(ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_LOGIN), async (HttpRequest request) =>
				Json(SignInError(state, await Form(request)) ?? LoginAnswer(state)));
			routes.Brasabex.MapPost(P(ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_INFODSM), async (HttpRequest request) =>
				Json(SignInError(state, await Form(request)) ?? InfoDsm(state)));
			routes.Brasabex.MapPost(P(ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_EVT_SET), async (HttpRequest request) =>
			{
				var form = await Form(request);
				return Json(SignInError(state, form) ?? Save(state, form));
			});

			// Classic declaration, Valteren services.
			routes.User.MapPost(P(ServicesUrlConstants.URL_VALTEREN_STATUS_UPDATE_EVT_SET), async (HttpRequest request) =>
				await Body(request) is { } body ? Json(Save(state, body.ToDictionary(p => p.Key, p => Str(p.Value)))) : Results.BadRequest());
			routes.User.MapGet(P(ServicesUrlConstants.URL_VALTEREN_STATUS_UPDATE_INFODSM), () => Json(InfoDsm(state)));

			// Enriched declaration: each step saved for good or for later, then validated.
			void Step(string url, string step, bool validated) =>
				routes.User.MapPost(P(url), async (HttpRequest request) =>
					await Body(request) is { } body ? SaveStep(state, step, body, validated) : Results.BadRequest());
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_SAVE_ACTIVITES, "ACTIVITES", true);
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_FINISH_LATER_ACTIVITES, "ACTIVITES", false);
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_SAVE_JOB_SEARCH, "DEMARCHES", true);
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_FINISH_LATER_JOB_SEARCH, "DEMARCHES", false);
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_SAVE_CONFIDENCE_LEVEL, "AUTRES_INFORMATIONS", true);
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_SAVE_SPECIAL_SITATIONS, "SITUATIONS_PARTICULIERES", true);
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_FINISH_LATER_SPECIAL_SITATIONS, "SITUATIONS_PARTICULIERES", false);
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_FINISH_LATER_MAINTAIN_REGISTRATION, "VALIDATION", false);
			Step(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_VALIDATE_DECLARATION, "VALIDATION", true);
			routes.User.MapGet(P(ServicesUrlConstants.URL_ENRICHED_ACTUALIZATION_GET_DECLARATION), () => Json(Enriched(state)));
			routes.User.MapGet(P(ServicesUrlConstants.URL_DAC_GET_MY_JOB_SEARCH_REFERENTIAL), () => Json(state.Declaration["referentielDemarches"]));
			// Fetched without a bearer token: the short-lived address itself is the credential.
			routes.Open.MapGet(P(ServicesUrlConstants.DAC_PROOF_OF_DECLARATION_PDF_URL_BASE) + "/preuve-declaration/{token}", (string token) =>
				!state.PdfTokens.TryGetValue(token, out var issued) ? Results.NotFound()
				: issued.AddMinutes(ProofUrlMinutes) < DateTime.UtcNow ? Results.StatusCode(StatusCodes.Status410Gone)
				: Pdf("Preuve de dépôt de votre déclaration", ProofLines(state)));

			// Changes of situation.
			var changes = state.Declaration["changementsSituation"].AsObject();
			routes.User.MapGet(P(ServicesUrlConstants.URL_STATUS_CHANGE_LIST), () => Json(ChangeList(changes)));
			routes.User.MapPost(P(ServicesUrlConstants.URL_STATUS_CHANGE_DECLARATION), async (HttpRequest request) =>
				DeclareChange(changes, await Body(request)));

			// Suggestions: one offer per job-search action of the last declaration.
			routes.User.MapPost(P(ServicesUrlConstants.URL_SUGGESTIONS_GENERATION), async (HttpRequest request) =>
			{
				if (await Body(request) is not { } body)
					return Results.BadRequest();
				state.SuggestionCount = (body["pourquoi"] as JsonArray ?? new JsonArray()).Sum(c => (c?["quoi"] as JsonArray)?.Count ?? 0);
				return Results.Text("");
			});
			routes.User.MapGet(P(ServicesUrlConstants.URL_SUGGESTIONS_COUNT), () =>
				Json(new JsonObject { ["nombreSuggestionTotal"] = state.SuggestionCount }));
		}

		private static async System.Threading.Tasks.Task<Dictionary<string, string>> Form(HttpRequest request) =>
			request.HasFormContentType ? (await request.ReadFormAsync()).ToDictionary(p => p.Key, p => p.Value.ToString()) : new Dictionary<string, string>();

		/// <summary>
		/// Checks Brasabex credentials; three wrong ones in a row block the account for a day.
		/// </summary>
		private static JsonObject SignInError(State state, Dictionary<string, string> form)
		{
			if (state.BlockedUntil > DateTime.Now)
				return new JsonObject { ["statut"] = 11, ["message"] = "Trop de tentatives.", ["dureeBlocage"] = (int)Math.Ceiling((state.BlockedUntil - DateTime.Now).TotalHours) };
			var account = state.Account;
			if (form.GetValueOrDefault("identifiant") == Str(account["identifiant"]) && form.GetValueOrDefault("pwd") == Str(account["motDePasse"])
				&& (!form.TryGetValue("codePostal", out var postcode) || postcode == Str(account["codePostal"])))
			{
				state.FailedLogins = 0;
				return null;
			}
			if (++state.FailedLogins < 3)
				return new JsonObject { ["statut"] = 2, ["message"] = "Identifiant ou mot de passe incorrect." };
			state.FailedLogins = 0;
			state.BlockedUntil = DateTime.Now.AddHours(24);
			return new JsonObject { ["statut"] = 11, ["message"] = "Trop de tentatives.", ["dureeBlocage"] = 24 };
		}

		private static JsonObject LoginAnswer(State state)
		{
			var civil = state.Profile["etatCivil"];
			var answer = new JsonObject
			{
				["statut"] = 0, ["message"] = "", ["civilite"] = Str(civil["codeCivilite"]) == "M." ? 1 : 2,
				["nom"] = Str(civil["nomPatronymique"]), ["prenom"] = Str(civil["prenom"]), ["service"] = Str(state.Account["service"]),
				["statutActu"] = state.DacValidated ? 3 : state.Dsm != null ? 1 : 0, ["dateFinDE"] = Format(state.PeriodEnd, "yyyyMMdd"),
				["cleDossier"] = Str(state.Account["cleDossier"]), ["idRci"] = Str(state.Account["idRci"]),
				["dsm"] = state.Dsm?.DeepClone() ?? new JsonObject(), ["categorieDE"] = (int)Num(state.Account["categorie"])
			};
			if (state.LastDeclared is { } last)
				answer["dateActu"] = Format(last, "yyyyMMddHHmm");
			return answer;
		}

		private static JsonObject InfoDsm(State state) => state.Dsm == null
			? new JsonObject { ["statut"] = 7, ["message"] = "Aucune actualisation enregistrée pour cette période." }
			: new JsonObject
			{
				["statut"] = 0, ["message"] = "", ["dsm"] = state.Dsm.DeepClone(),
				["dateFinDE"] = Format(state.PeriodEnd, "yyyyMMdd"), ["confirmation"] = Confirmation(state)
			};

		/// <summary>
		/// Records a classic declaration (fields as the app sends them: dates ddMMyyyy, amounts in
		/// euros, show-business periods NN in cents), after checking it against the declared month.
		/// </summary>
		private static JsonObject Save(State state, Dictionary<string, string> fields)
		{
			if (state.DacValidated)
				return new JsonObject { ["statut"] = 4, ["message"] = "Votre actualisation de ce mois a déjà été effectuée." };
			var monthEnd = state.Month.AddMonths(1).AddDays(-1);
			var errors = new JsonObject();
			var dates = new Dictionary<string, DateTime>();
			foreach (var field in DateFields.Where(fields.ContainsKey))
			{
				if (Date(fields[field], "ddMMyyyy") is not { } date)
					errors[field] = "Date invalide.";
				else if (date > monthEnd || (field.StartsWith("dateFin") && field != "dateFinRech" && date < state.Month))
					errors[field] = $"La date doit se situer dans le mois déclaré ({Format(state.Month, "MM/yyyy")}).";
				else
					dates[field] = date;
			}
			foreach (var (start, end) in new[] { ("dateDebutStage", "dateFinStage"), ("dateDebutMaladie", "dateFinMaladie") })
				if (fields.ContainsKey(start) != fields.ContainsKey(end))
					errors[end] = "Indiquez la date de début et la date de fin.";
				else if (dates.TryGetValue(start, out var from) && dates.TryGetValue(end, out var to) && from > to)
					errors[end] = "La date de fin précède la date de début.";
			int Int(string field)
			{
				if (!fields.TryGetValue(field, out var text))
					return 0;
				if (!int.TryParse(text, out var value) || value < 0)
					errors[field] = "Valeur invalide.";
				return value;
			}
			var periods = new JsonArray();
			var days = DateTime.DaysInMonth(state.Month.Year, state.Month.Month);
			for (var i = 1; fields.ContainsKey($"debut{i:00}"); i++)
			{
				var (first, last) = (Int($"debut{i:00}"), Int($"fin{i:00}"));
				if (first < 1 || last > days || first > last)
					errors[$"fin{i:00}"] = "Période invalide.";
				periods.Add(new JsonObject
				{
					["jourDebut"] = first, ["jourFin"] = last, ["heures"] = Int($"heures{i:00}"), ["cachets"] = Int($"cachets{i:00}"),
					["remuneration"] = Int($"remuneration{i:00}"), ["employeur"] = fields.GetValueOrDefault($"employeur{i:00}")
				});
			}
			var (salary, hours, reason) = (Int("montSalaire"), Int("nbHeuresTrav"), Int("motifFinRech"));
			if (errors.Count > 0)
				return new JsonObject { ["statut"] = 6, ["message"] = "Votre déclaration comporte des erreurs.", ["erreursValidation"] = errors };

			var incoherences = new List<string>();
			if (hours > 0 && salary == 0)
				incoherences.Add($"Vous avez déclaré {hours} heures de travail sans salaire.");
			if (salary > 0 && hours == 0)
				incoherences.Add("Vous avez déclaré un salaire sans heures de travail.");
			if (hours > 250)
				incoherences.Add("Vous avez déclaré plus de 250 heures de travail dans le mois.");
			if (incoherences.Count > 0 && fields.GetValueOrDefault("forceIncoherence") != "1")
				return new JsonObject { ["statut"] = 5, ["message"] = "Votre déclaration semble incohérente.", ["erreursIncoherence"] = new JsonArray(incoherences.Select(t => (JsonNode)t).ToArray()) };

			var dsm = new JsonObject();
			foreach (var (field, date) in dates)
				dsm[field] = Format(date, "yyyyMMdd");
			if (fields.ContainsKey("motifFinRech"))
				dsm["motifFinRech"] = reason;
			if (hours > 0)
				dsm["nbHeuresTrav"] = hours;
			if (salary > 0)
				dsm["montSalaire"] = salary;
			dsm["periodes"] = periods;
			state.Dsm = dsm;
			state.LastDeclared = DateTime.Now;
			state.PendingProofs.Clear();
			void Proof(bool needed, string code) { if (needed && !state.PendingProofs.Contains(code)) state.PendingProofs.Add(code); }
			Proof(hours > 0 || salary > 0 || periods.Count > 0, "BDS_1_1");
			Proof(dsm.ContainsKey("dateDebutStage"), "AFS_1_2");
			Proof(dsm.ContainsKey("dateDebutMaladie"), "AAM_1_3");
			Proof(dsm.ContainsKey("dateDebutMaternite"), "AMT_1_3");
			Proof(dsm.ContainsKey("dateRetraite"), "NPR_1_4");
			Proof(dsm.ContainsKey("dateInvalidite"), "NPI_1_4");
			return new JsonObject
			{
				["statut"] = 0, ["statutActu"] = 1, ["message"] = "", ["dateActu"] = Format(DateTime.Now, "yyyyMMddHHmm"),
				["dateLimiteModif"] = Format(state.PeriodEnd.AddHours(23).AddMinutes(59), "yyyyMMddHHmm"), ["confirmation"] = Confirmation(state)
			};
		}

		private static JsonObject Confirmation(State state)
		{
			var dsm = state.Dsm;
			var events = new JsonArray();
			string Day(string key) => Format(Date(Str(dsm[key]), "yyyyMMdd").Value, "dd/MM/yyyy");
			if (dsm.ContainsKey("nbHeuresTrav") || dsm.ContainsKey("montSalaire"))
				events.Add($"Vous avez travaillé : {Num(dsm["nbHeuresTrav"])} heures pour un salaire de {Money(Num(dsm["montSalaire"]))}.");
			if (dsm["periodes"].AsArray().Count > 0)
				events.Add($"Vous avez déclaré {dsm["periodes"].AsArray().Count} période(s) de travail dans le spectacle.");
			if (dsm.ContainsKey("dateDebutStage"))
				events.Add($"Stage ou formation du {Day("dateDebutStage")} au {Day("dateFinStage")}.");
			if (dsm.ContainsKey("dateDebutMaladie"))
				events.Add($"Arrêt maladie du {Day("dateDebutMaladie")} au {Day("dateFinMaladie")}.");
			if (dsm.ContainsKey("dateDebutMaternite"))
				events.Add($"Congé maternité depuis le {Day("dateDebutMaternite")}.");
			if (dsm.ContainsKey("dateRetraite"))
				events.Add($"Retraite depuis le {Day("dateRetraite")}.");
			if (dsm.ContainsKey("dateInvalidite"))
				events.Add($"Pension d'invalidité depuis le {Day("dateInvalidite")}.");
			if (events.Count == 0)
				events.Add("Vous n'avez déclaré aucun événement.");
			var calendar = state.Declaration["calendrier"].AsArray();
			var confirmation = new JsonObject
			{
				["dateDeclaration"] = Format(state.LastDeclared ?? DateTime.Now, "dd/MM/yyyy à HH:mm"),
				["prochDeclaration"] = Format(Date(Str(calendar[1]["debut"]), "ddMMyyyy").Value, "dd/MM/yyyy"),
				["infoDeclaration"] = events,
				["infoInscription"] = dsm.ContainsKey("dateFinRech") ? $"Votre inscription prendra fin le {Day("dateFinRech")}." : "Votre inscription est maintenue.",
				["infoPaiement"] = $"Votre paiement sera effectué à partir du {Format(Date(Str(calendar[0]["paiement"]), "ddMMyyyy").Value, "dd/MM/yyyy")}."
			};
			if (state.PendingProofs.Count > 0)
			{
				confirmation["justif1"] = new JsonArray(state.PendingProofs.Select(c => (JsonNode)Documents.TypeLabel(state, c.Split('_'))).ToArray());
				confirmation["adresse1"] = state.Declaration["adresseJustificatifs"].DeepClone();
				confirmation["codeJustif1"] = new JsonArray(state.PendingProofs.Select(c => (JsonNode)(ProofCodes[c.Split('_')[0]] + c.Substring(c.IndexOf('_')))).ToArray());
				confirmation["infoJustif"] = $"Transmettez ces justificatifs avant le {Format(state.PeriodEnd, "dd/MM/yyyy")}.";
			}
			return confirmation;
		}

		private static IResult SaveStep(State state, string step, JsonObject body, bool validated)
		{
			if (state.DacValidated)
				return Json(new JsonObject { ["message"] = "Votre actualisation de ce mois est déjà validée.", ["code"] = "ACTUALISATION_VALIDEE" }, 403);
			var dac = state.Dac;
			var search = dac["rechercheEmploi"] as JsonObject ?? (JsonObject)(dac["rechercheEmploi"] = new JsonObject());
			switch (step)
			{
				case "ACTIVITES":
					dac["activites"] = body["activites"]?.DeepClone() ?? new JsonArray();
					dac["reponseActiviteRealisee"] = body["reponseActiviteRealisee"]?.DeepClone();
					// The app sends back its entry for each preloaded activity; the original is ours.
					foreach (var sent in body["activitesPrechargees"] as JsonArray ?? new JsonArray())
						if (dac["activitesPrechargees"].AsArray().FirstOrDefault(p => Str(p["idPrechargement"]) == Str(sent?["idPrechargement"])) is JsonObject mine)
						{
							mine["activiteConstestee"] = Bool(sent["activiteConstestee"]);
							if (sent["saisie"] != null)
								mine["saisie"] = sent["saisie"].DeepClone();
						}
					dac["incoherences"] = Incoherences(state);
					dac["indicateur"] = Indicators(state);
					break;
				case "DEMARCHES":
					search["demarche"] = body.DeepClone();
					break;
				case "AUTRES_INFORMATIONS":
					search["autresInformations"] = body.DeepClone();
					break;
				case "SITUATIONS_PARTICULIERES":
					dac["situationsParticulieres"] = body.DeepClone();
					break;
				case "VALIDATION":
					dac["validationInfo"] = body.DeepClone();
					break;
			}
			state.DacStarted = true;
			var steps = Bool(dac["afficheRechercheEmploi"]) ? Steps : Steps.Where(s => s != "DEMARCHES" && s != "AUTRES_INFORMATIONS").ToArray();
			var reached = Array.IndexOf(steps, Str(dac["etapeMaxAtteinte"]));
			if (validated && step == "VALIDATION")
			{
				if (reached < steps.Length - 1)
					return Json(new JsonObject { ["message"] = "Complétez toutes les étapes avant de valider votre déclaration.", ["code"] = "ETAPES_INCOMPLETES" }, 403);
				Validate(state);
			}
			else if (validated && !(step == "ACTIVITES" && dac["incoherences"].AsArray().Count > 0))
				dac["etapeMaxAtteinte"] = steps[Math.Max(reached, Math.Min(Array.IndexOf(steps, step) + 1, steps.Length - 1))];
			return Json(Enriched(state));
		}

		private static IEnumerable<JsonNode> Activities(State state) =>
			state.Dac["activites"].AsArray().Concat(state.Dac["activitesPrechargees"].AsArray().Where(p => !Bool(p["activiteConstestee"])).Select(p => p["saisie"])).Where(a => a != null);

		private static string Employer(JsonNode activity) => Str(activity["nomEmployeur"]) ?? Str(activity["entreprise"]) ?? "";

		private static JsonArray Incoherences(State state)
		{
			var result = new JsonArray();
			var monthEnd = state.Month.AddMonths(1).AddDays(-1);
			var index = 0;
			foreach (var activity in Activities(state).ToList())
			{
				var from = Date(Str(activity["periode"]?["debut"]), "yyyy-MM-dd");
				var to = Date(Str(activity["periode"]?["fin"]), "yyyy-MM-dd");
				if (from < state.Month || to > monthEnd || from > monthEnd || to < state.Month)
					result.Add(new JsonObject { ["identifiant"] = $"ACTIVITE_{index}", ["message"] = $"La période déclarée pour {Employer(activity)} doit se situer dans le mois déclaré ({Format(state.Month, "MM/yyyy")})." });
				index++;
			}
			var answer = Str(state.Dac["reponseActiviteRealisee"]);
			if (answer == "OUI" && index == 0)
				result.Add(new JsonObject { ["identifiant"] = "REPONSE_ACTIVITE", ["message"] = "Vous avez indiqué avoir travaillé : déclarez au moins une activité." });
			if (answer == "NON" && state.Dac["activites"].AsArray().Count > 0)
				result.Add(new JsonObject { ["identifiant"] = "REPONSE_ACTIVITE", ["message"] = "Vous avez déclaré des activités alors que vous avez indiqué ne pas avoir travaillé." });
			return result;
		}

		private static JsonObject Indicators(State state)
		{
			var activities = Activities(state).ToList();
			var hours = activities.Sum(a => (int)Num(a["heuresTravailleesMois"]));
			var fees = activities.Sum(a => (int)Num(a["nombreCachets"]));
			return new JsonObject
			{
				["compteurActivite"] = new JsonObject
				{
					["montantTotal"] = activities.Sum(a => Num(a["salaireBrut"] ?? a["chiffreAffaires"] ?? a["remunerationBrute"] ?? a["remuneration"])),
					["nbCachets"] = fees, ["nbHeuresTravailles"] = hours, ["nbHeuresTotales"] = hours + 12 * fees
				}
			};
		}

		private static void Validate(State state)
		{
			var dac = state.Dac;
			state.DacValidated = true;
			state.LastDeclared = DateTime.Now;
			dac["dateValidationDeclaration"] = Format(DateTime.Now, "yyyy-MM-ddTHH:mm:ss");
			var validation = dac["validationInfo"];
			dac["inscription"] = Str(validation?["reponseChapeauMaintienInscription"]) == "NON"
				? new JsonObject { ["etat"] = "SUSPENDUE", ["dateSuspension"] = Format(Date(Str(validation["dateDebutMotif"]), "yyyy-MM-dd") ?? DateTime.Today, "yyyy-MM-ddTHH:mm:ss") }
				: new JsonObject { ["etat"] = "MAINTENUE" };
			var proofs = new JsonArray();
			void Proof(string type, string code, string situation, string label) =>
				proofs.Add(new JsonObject { ["type"] = type, ["codeTypeDeDocument"] = code, ["codeContexteGed"] = "1", ["codeSituationGed"] = situation, ["libelle"] = label });
			foreach (var activity in Activities(state).Where(a => Str(a["type"]) == "SALARIE"))
				Proof("BULLETIN_DE_SALAIRE", "BDS", "1", $"Bulletin de salaire - {Employer(activity)}");
			var special = dac["situationsParticulieres"];
			if (Bool(special?["stageRealise"]))
				Proof("ATTESTATION_STAGE", "AFS", "2", $"Attestation de stage - {Str(special["stage"]?["nom"])}");
			if (Bool(special?["percoitUnePensionRetraite"]))
				Proof("NOTIFICATION_PENSION_RETRAITE", "NPR", "4", "Notification de pension de retraite");
			if (Bool(special?["percoitUnePensionInvalidite"]))
				Proof("NOTIFICATION_PENSION_INVALIDITE", "NPI", "4", "Notification de pension d'invalidité");
			var address = state.Declaration["adresseJustificatifs"].AsArray();
			var toSend = new JsonArray();
			if (proofs.Count > 0)
			{
				var group = new JsonObject();
				for (var i = 0; i < Math.Min(5, address.Count); i++)
					group["ligne" + (i + 1)] = Str(address[i]);
				group["piecesJustificatives"] = proofs;
				toSend.Add(group);
			}
			dac["documentsAEnvoyer"] = toSend;
			dac["paiement"] = new JsonObject { ["etat"] = proofs.Count > 0 ? "BLOQUE" : Activities(state).Any() ? "PROVISOIRE" : "NON_MODIFIE" };
		}

		/// <summary>
		/// The declaration as the app reads it; once validated, with a fresh address of its proof.
		/// </summary>
		private static JsonObject Enriched(State state)
		{
			var result = state.Dac.DeepClone().AsObject();
			if (state.DacValidated)
			{
				var token = State.NewId();
				state.PdfTokens[token] = DateTime.UtcNow;
				result["urlPdf"] = "/preuve-declaration/" + token;
			}
			return result;
		}

		private static IEnumerable<string> ProofLines(State state)
		{
			var dac = state.Dac;
			yield return $"Mois déclaré : {Format(state.Month, "MM/yyyy")}";
			yield return $"Déclaration validée le {Format(DateTime.Parse(Str(dac["dateValidationDeclaration"])), "dd/MM/yyyy à HH:mm")}";
			yield return "";
			yield return "Mes activités :";
			foreach (var activity in Activities(state))
				yield return $"  - {Employer(activity)} : du {Str(activity["periode"]?["debut"])} au {Str(activity["periode"]?["fin"])}, {Num(activity["heuresTravailleesMois"])} h, {Money(Num(activity["salaireBrut"] ?? activity["chiffreAffaires"] ?? activity["remunerationBrute"] ?? activity["remuneration"]))}";
			if (!Activities(state).Any())
				yield return "  Aucune activité déclarée.";
			var search = dac["rechercheEmploi"];
			yield return $"Mes démarches : {(search?["demarche"]?["pourquois"] as JsonObject)?.Count ?? 0} catégorie(s) déclarée(s)";
			if (search?["autresInformations"] is { } other)
				yield return $"Autres démarches : {(Bool(other["actions"]) ? "oui" : "non")}";
			var special = dac["situationsParticulieres"];
			yield return $"Formation : {(Bool(special?["formationRealisee"]) ? "oui" : "non")} ; stage : {(Bool(special?["stageRealise"]) ? "oui" : "non")} ; arrêt de travail : {(Bool(special?["declareUnArretMaladie"]) || special?["periodeArret"] != null ? "oui" : "non")}";
			yield return $"Inscription : {(Str(dac["inscription"]?["etat"]) == "SUSPENDUE" ? "suspendue" : "maintenue")}";
		}

		private static JsonObject ChangeList(JsonObject changes)
		{
			var declared = changes["declares"].AsArray();
			var pending = declared.Select(d => Str(d["natureChangement"])).Distinct().ToList();
			var list = new JsonObject
			{
				["listeACS"] = changes["natures"].DeepClone(), ["dateInscription"] = Str(changes["dateInscription"]),
				["listeACSenCours"] = new JsonArray(pending.Select(n => (JsonNode)n).ToArray()),
				["nbItem"] = changes["natures"].AsArray().Count.ToString(), ["nbItemEnCours"] = pending.Count.ToString(),
				["nbJourAbsencePris"] = AbsenceDays(changes)
			};
			if (declared.LastOrDefault() is { } last)
			{
				list["dateDerniereMaj"] = Str(last["dateDeclaration"]);
				list["mediaDerniereMaj"] = "M";
			}
			return list;
		}

		private static int AbsenceDays(JsonObject changes, JsonNode except = null) => changes["declares"].AsArray()
			.Where(d => d != except && Str(d["natureChangement"]) == "IN" && Str(d["debutDePeriode"]).StartsWith(DateTime.Today.Year.ToString()))
			.Sum(d => (int)(Date(Str(d["finDePeriode"]), "yyyyMMdd").Value - Date(Str(d["debutDePeriode"]), "yyyyMMdd").Value).TotalDays + 1);

		/// <summary>
		/// 422 for a malformed change, 403 when it cannot be declared (absences beyond the yearly
		/// allowance). A change of a kind already pending replaces it ("Modifier" sends it again).
		/// </summary>
		private static IResult DeclareChange(JsonObject changes, JsonObject body)
		{
			var nature = Str(body?["natureChangement"]);
			var from = Date(Str(body?["debutDePeriode"]), "yyyyMMdd");
			var to = body?["finDePeriode"] == null ? from : Date(Str(body["finDePeriode"]), "yyyyMMdd");
			var malformed = !changes["natures"].AsArray().Any(n => Str(n) == nature) || from == null || to == null || to < from
				|| (Str(body["rechercheEmploi"]) is not ("O" or "N"))
				|| (nature == "IN" && body["finDePeriode"] == null)
				|| (nature == "RA" && (Str(body["typeContrat"]) is not ("1" or "2") || Str(body["intensite"]) is not ("1" or "2") || (Str(body["typeContrat"]) == "2" && body["finDePeriode"] == null)));
			if (malformed)
				return Results.StatusCode(StatusCodes.Status422UnprocessableEntity);
			var declared = changes["declares"].AsArray();
			var replaced = declared.FirstOrDefault(d => Str(d["natureChangement"]) == nature);
			if (nature == "IN" && AbsenceDays(changes, replaced) + (to.Value - from.Value).TotalDays + 1 > Num(changes["joursAbsenceMax"]))
				return Results.StatusCode(StatusCodes.Status403Forbidden);
			var change = body.DeepClone().AsObject();
			change["dateDeclaration"] = Format(DateTime.Now, "yyyyMMddHHmm");
			declared.Remove(replaced);
			declared.Add(change);
			return Results.Text("");
		}
	}
}
