// Stand-in for the back-end servers: the letters sent to the job seeker and the documents the job
// seeker sends (conversion of the uploaded files into one PDF, then the list of sent documents).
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
	internal static class Documents
	{
		private static readonly string[] ConvertibleTypes =
		{
			"image/jpeg", "image/png", "image/bmp", "image/x-ms-bmp", "image/gif", "application/pdf", "application/msword", "application/doc",
			"application/x-soffice", "application/vnd.openxmlformats-officedocument.wordprocessingml.document", "application/vnd.oasis.opendocument.text",
			"text/plain", "text/rtf", "text/richtext", "application/rtf", "application/x-rtf", "application/richtext"
		};

		public static void Map(Routes routes, State state)
		{
			var letters = state.Letters["courriers"].AsArray();
			routes.User.MapGet(P(ServicesUrlConstants.URL_MAILBOX_LIST), (HttpRequest request) =>
			{
				var q = request.Query;
				var selected = letters.Where(l =>
						(q["dateDebut"].Count == 0 || string.CompareOrdinal(Str(l["dateEnvoi"]), q["dateDebut"]) >= 0)
						&& (q["dateFin"].Count == 0 || string.CompareOrdinal(Str(l["dateEnvoi"]), q["dateFin"]) <= 0)
						&& (q["codeModele"].Count == 0 || Str(l["cmod"]) == q["codeModele"])
						&& (q["lu"].Count == 0 || (l["dateLu"] != null) == (q["lu"] == "true")))
					.OrderByDescending(l => Str(l["dateEnvoi"])).ToList();
				var (index, count) = Page(request, selected.Count);
				var list = new JsonObject
				{
					["ressources"] = new JsonArray(selected.Skip(index).Take(count).Select(l =>
					{
						var summary = Without(l, "texte");
						summary["taille"] = LetterPdf(l).Length;
						return (JsonNode)summary;
					}).ToArray()),
					["liens"] = Links(request, index, count, selected.Count)
				};
				return Json(list);
			});
			routes.User.MapGet(P(ServicesUrlConstants.URL_MAILBOX_TEMPLATE_LIST), () => Json(state.Letters["modeles"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_MAILBOX_GET_MAIL_COUNT), (HttpRequest request) =>
				Json(new JsonObject { ["total"] = letters.Count(l => request.Query["lu"].Count == 0 || (l["dateLu"] != null) == (request.Query["lu"] == "true")) }));
			routes.User.MapGet(P(ServicesUrlConstants.URL_MAILBOX_GET_MAIL), (string id) =>
			{
				if (letters.FirstOrDefault(l => Str(l["idDn"]) == id) is not JsonObject letter)
					return Results.NotFound();
				letter["dateLu"] ??= Format(DateTime.Today, "yyyyMMdd");
				return Results.File(LetterPdf(letter), "application/pdf");
			});

			var documents = state.Documents["documents"].AsArray();
			routes.User.MapGet(P(ServicesUrlConstants.URL_UPLOAD_CONTEXTS), () => Json(state.Documents["contextes"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_UPLOAD_LIST), (HttpRequest request) =>
			{
				var archived = request.Query["archive"] == "true";
				var selected = documents.Where(d => Bool(d["archive"]) == archived).OrderByDescending(d => Str(d["dateEnvoi"])).ToList();
				var (index, count) = Page(request, selected.Count);
				var links = Links(request, index, count, selected.Count);
				links["compte"] = selected.Count.ToString();
				return Json(new JsonObject
				{
					["ressources"] = new JsonArray(selected.Skip(index).Take(count).Select(d => (JsonNode)DocumentSummary(state, d)).ToArray()),
					["liens"] = links,
					["page"] = new JsonObject { ["nbElements"] = count, ["index"] = index, ["paginationMax"] = selected.Count, ["paginationMaxAtteinte"] = index + count >= selected.Count }
				});
			});
			routes.User.MapGet(P(ServicesUrlConstants.URL_UPLOAD_COUNT), (HttpRequest request) =>
				Json(new JsonObject { ["total"] = documents.Count(d => !Bool(d["archive"]) && (request.Query["aChangeStatut"] != "true" || Bool(d["aChangeStatut"]))) }));
			routes.User.MapGet(P(ServicesUrlConstants.URL_UPLOAD_GET), (string id) =>
			{
				if (documents.FirstOrDefault(d => Str(d["idDn"]) == id) is not JsonObject document)
					return Results.NotFound();
				// Seen: its new status is no longer news.
				document["aChangeStatut"] = false;
				document["dateLu"] ??= Format(DateTime.Today, "yyyyMMdd");
				return Results.File(DocumentPdf(state, document), "application/pdf");
			});
			routes.User.MapPut(P(ServicesUrlConstants.URL_UPLOAD_ARCHIVE), (string id) =>
			{
				if (documents.FirstOrDefault(d => Str(d["idDn"]) == id) is not JsonObject document)
					return Results.NotFound();
				if (!Bool(document["estArchivable"]))
					return Results.StatusCode(StatusCodes.Status403Forbidden);
				document["archive"] = true;
				document["estArchivable"] = false;
				return Json(JsonValue.Create(true));
			});

			routes.User.MapPost(P(ServicesUrlConstants.URL_UPLOAD_CONVERSION), async (HttpRequest request) =>
			{
				if (!request.HasFormContentType)
					return Results.BadRequest();
				var form = await request.ReadFormAsync();
				var files = form.Files.GetFiles("fichier");
				if (files.Count == 0)
					return Results.BadRequest();
				var conversion = new Conversion();
				foreach (var file in files)
				{
					using var stream = new System.IO.MemoryStream();
					await file.CopyToAsync(stream);
					conversion.Files.Add((file.FileName, file.ContentType, stream.ToArray()));
				}
				if (conversion.Files.Any(f => f.Data.Length == 0))
					conversion.Error = "EN_ERREUR_UPLOAD";
				else if (conversion.Files.Any(f => !ConvertibleTypes.Contains(f.Mime)))
					conversion.Error = "EN_ERREUR_CONVERSION";
				var id = State.NewId("CV");
				state.Conversions[id] = conversion;
				return Json(new JsonObject { ["id"] = id, ["statut"] = ConversionStatus(conversion) });
			});
			routes.User.MapGet(P(ServicesUrlConstants.URL_UPLOAD_CONVERSION_STATUS), (string id) =>
				state.Conversions.TryGetValue(id, out var conversion)
					? Json(new JsonObject { ["id"] = id, ["statut"] = ConversionStatus(conversion) })
					: Results.NotFound());
			routes.User.MapGet(P(ServicesUrlConstants.URL_UPLOAD_GET_CONVERTED_DOCUMENT), (string id) =>
				state.Conversions.TryGetValue(id, out var conversion) && ConversionStatus(conversion) == "TERMINEE"
					? Results.File(ConvertedPdf(conversion), "application/pdf")
					: Results.NotFound());
			routes.User.MapPost(P(ServicesUrlConstants.URL_UPLOAD_SAVE_CONVERSION), async (string id, HttpRequest request) =>
			{
				var query = await Body(request);
				if (!state.Conversions.TryGetValue(id, out var conversion) || ConversionStatus(conversion) != "TERMINEE")
					return Results.NotFound();
				var codes = new[] { Str(query?["codeTypeDocument"]), Str(query?["codeContexte"]), Str(query?["codeSituation"]) ?? "" };
				var context = state.Documents["contextes"].AsArray().FirstOrDefault(c => Str(c["code"]) == codes[1]);
				var situation = context?["situations"].AsArray().FirstOrDefault(s => Str(s["code"]) == codes[2]);
				var type = (situation ?? context)?["typesDocuments"].AsArray().FirstOrDefault(t => Str(t["code"]) == codes[0]);
				if (type == null || string.IsNullOrWhiteSpace(Str(query["nomDocument"])))
					return Results.StatusCode(StatusCodes.Status422UnprocessableEntity);

				var pdf = ConvertedPdf(conversion);
				var documentId = State.NewId("JU");
				var document = new JsonObject
				{
					["idDn"] = documentId,
					["typeDocument"] = new JsonObject
					{
						["code"] = codes[0], ["libelle"] = Str(type["libelle"]),
						["contexte"] = new JsonObject { ["code"] = codes[1], ["libelle"] = Str(context["libelle"]) },
						["situation"] = new JsonObject { ["code"] = codes[2], ["libelle"] = Str(situation?["libelle"]) ?? "" }
					},
					["nomDocument"] = Str(query["nomDocument"]),
					["statut"] = new JsonObject { ["code"] = "0", ["libelle"] = "En attente de traitement", ["date"] = Format(DateTime.Today, "yyyyMMdd") },
					["taille"] = pdf.Length, ["dateEnvoi"] = Format(DateTime.Now, "yyyyMMddHHmmss"),
					["canalDiffusion"] = new JsonObject { ["code"] = "APP", ["libelle"] = "Application mobile" },
					["archive"] = false, ["estArchivable"] = false, ["estRemplacable"] = false, ["aChangeStatut"] = false,
					["uploadConseiller"] = false, ["documentScanne"] = conversion.Files.Any(f => f.Mime.StartsWith("image/")),
					["idPiece"] = Str(query["idPiece"]) ?? State.NewId("PJ"), ["canal"] = "APP", ["contexteUpload"] = true
				};
				if (query["idEvenementLie"] != null)
					document["evenementLie"] = new JsonObject { ["id"] = Str(query["idEvenementLie"]), ["type"] = codes[0], ["libelle"] = Str(query["libelleEvenementLie"]) };
				// A replacement archives the document it replaces.
				if (documents.FirstOrDefault(d => Str(d["idDn"]) == Str(query["idRemplacement"])) is JsonObject replaced)
				{
					replaced["archive"] = true;
					replaced["estRemplacable"] = false;
				}
				documents.Insert(0, document);
				state.Files[documentId] = pdf;
				state.Conversions.Remove(id);
				ProofReceived(state, codes);
				return Json(JsonValue.Create(true));
			});
		}

		/// <summary>
		/// Label of a document type; codes are type, context, situation.
		/// </summary>
		public static string TypeLabel(State state, string[] codes)
		{
			var context = state.Documents["contextes"].AsArray().FirstOrDefault(c => Str(c["code"]) == codes[1]);
			var situation = context?["situations"].AsArray().FirstOrDefault(s => Str(s["code"]) == codes[2]);
			return Str((situation ?? context)?["typesDocuments"].AsArray().FirstOrDefault(t => Str(t["code"]) == codes[0])?["libelle"]) ?? codes[0];
		}

		/// <summary>
		/// A document received answers the first proof a declaration still waits for of its type.
		/// </summary>
		private static void ProofReceived(State state, string[] codes)
		{
			state.PendingProofs.Remove(string.Join("_", codes));
			var groups = state.Dac["documentsAEnvoyer"]?.AsArray();
			foreach (var group in groups?.ToList() ?? new List<JsonNode>())
			{
				var proofs = group["piecesJustificatives"].AsArray();
				if (proofs.FirstOrDefault(p => Str(p["codeTypeDeDocument"]) == codes[0] && Str(p["codeContexteGed"]) == codes[1] && Str(p["codeSituationGed"]) == codes[2]) is not { } proof)
					continue;
				proofs.Remove(proof);
				if (proofs.Count == 0)
					groups.Remove(group);
				if (groups.Count == 0 && state.DacValidated)
					state.Dac["paiement"] = new JsonObject { ["etat"] = "PROVISOIRE" };
				return;
			}
		}

		private static (int Index, int Count) Page(HttpRequest request, int total)
		{
			var index = int.TryParse(request.Query["index"], out var i) ? Math.Clamp(i, 0, total) : 0;
			return (index, int.TryParse(request.Query["nbElements"], out var n) && n > 0 ? n : 50);
		}

		private static JsonObject Links(HttpRequest request, int index, int count, int total)
		{
			string At(int start) => request.Path + "?" + string.Join("&", request.Query.Where(p => p.Key != "index")
				.Select(p => $"{p.Key}={Uri.EscapeDataString(p.Value.ToString())}").Append($"index={start}"));
			var links = new JsonObject();
			if (index + count < total)
				links["suivant"] = At(index + count);
			if (index > 0)
				links["precedent"] = At(Math.Max(0, index - count));
			return links;
		}

		private static byte[] LetterPdf(JsonNode letter) =>
			Backend.Pdf.Make(Str(letter["lmod"]), new[] { $"Envoyé le {Format(Date(Str(letter["dateEnvoi"]), "yyyyMMdd").Value, "dd/MM/yyyy")} - {Str(letter["lCanalDiffusion"])}", "" }
				.Concat(letter["texte"]?.AsArray().Select(Str) ?? Enumerable.Empty<string>()));

		private static JsonObject DocumentSummary(State state, JsonNode document)
		{
			var summary = document.DeepClone().AsObject();
			summary["taille"] = DocumentPdf(state, document).Length;
			return summary;
		}

		private static byte[] DocumentPdf(State state, JsonNode document) =>
			state.Files.TryGetValue(Str(document["idDn"]), out var pdf) ? pdf
			: Backend.Pdf.Make(Str(document["nomDocument"]), new[]
			{
				$"{Str(document["typeDocument"]["libelle"])} ({Str(document["typeDocument"]["contexte"]["libelle"])})",
				$"Envoyé le {Format(Date(Str(document["dateEnvoi"]), "yyyyMMddHHmmss").Value, "dd/MM/yyyy à HH:mm")}",
				$"Statut : {Str(document["statut"]["libelle"])}"
			});

		/// <summary>
		/// Ready a second after upload, unless a file was empty or of a type that does not convert.
		/// </summary>
		private static string ConversionStatus(Conversion conversion) =>
			conversion.Error ?? (DateTime.UtcNow - conversion.Created > TimeSpan.FromSeconds(1) ? "TERMINEE" : "EN_COURS");

		private static byte[] ConvertedPdf(Conversion conversion) => Backend.Pdf.Join(conversion.Files);
	}
}
