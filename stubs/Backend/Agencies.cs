// Stand-in for the back-end servers: agencies (places, search by place or position, opening
// hours) and appointments with the adviser (subjects, free slots, booking and cancelling).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using prinevio.Configuration.Sources.Constants;
using static StandIn.Backend.BackendServer;

namespace StandIn.Backend
{
	internal static class Agencies
	{
		private static readonly string[] Internal = { "codeCommune", "codeDepartement" };
		private static readonly string[] WeekDays = { "lundi", "mardi", "mercredi", "jeudi", "vendredi" };

		public static void Map(Routes routes, State state)
		{
			var places = state.Agencies["lieux"].AsArray();
			var agencies = state.Agencies["agences"].AsArray();
			JsonObject Agency(JsonNode agency, double? distance = null)
			{
				var result = Without(agency, Internal);
				if (distance != null)
					result["adressePrincipale"]["distance"] = Math.Round(distance.Value, 1);
				return result;
			}
			double Distance(JsonNode agency, double latitude, double longitude) =>
				Kilometres(Num(agency["adressePrincipale"]["gpsLat"]), Num(agency["adressePrincipale"]["gpsLon"]), latitude, longitude);

			routes.Client.MapGet(P(ServicesUrlConstants.URL_AGENCY_GET_PLACES), (HttpRequest request) =>
			{
				var text = Simple(request.Query["q"]);
				var types = request.Query["typeLieu"].ToArray();
				var found = places.Where(p => (types.Length == 0 || types.Contains(Str(p["typeLieu"])))
						&& text.Length > 0 && new[] { p["libelleCommune"], p["libelleDepartement"], p["codePostal"], p["codeDepartement"] }.Any(v => Simple(Str(v)).StartsWith(text)))
					.Take(int.TryParse(request.Query["resultatsparpage"], out var max) ? max : 25);
				return Json(new JsonObject { ["resultats"] = new JsonArray(found.Select(p => (JsonNode)Without(p, "lat", "lon")).ToArray()) });
			});
			routes.Client.MapGet(P(ServicesUrlConstants.URL_AGENCY_GET_AGENCIES_BY_PLACE), (HttpRequest request) =>
			{
				var county = request.Query["type-lieu"] == "DEPARTEMENT";
				var code = request.Query["code-lieu"].ToString();
				var place = places.FirstOrDefault(p => county ? Str(p["typeLieu"]) == "DEPARTEMENT" && Str(p["codeDepartement"]) == code
					: Str(p["codeCommune"]) == code && (request.Query["code-postal-lieu"].Count == 0 || Str(p["codePostal"]) == request.Query["code-postal-lieu"]));
				if (place == null)
					return Results.NotFound();
				var inPlace = agencies.Where(a => Str(a[county ? "codeDepartement" : "codeCommune"]) == code).ToList();
				var near = agencies.Except(inPlace).OrderBy(a => Distance(a, Num(place["lat"]), Num(place["lon"])))
					.Take(int.TryParse(request.Query["max-proxi"], out var maxNear) ? maxNear : 5);
				return Json(new JsonObject
				{
					["agences"] = new JsonArray(inPlace.Take(int.TryParse(request.Query["max-agences"], out var max) ? max : 50).Select(a => (JsonNode)Agency(a)).ToArray()),
					["agencesProximite"] = new JsonArray(near.Select(a => (JsonNode)Agency(a, Distance(a, Num(place["lat"]), Num(place["lon"])))).ToArray())
				});
			});
			routes.Client.MapGet(P(ServicesUrlConstants.URL_AGENCY_GET_AGENCIES_BASE), (HttpRequest request) =>
			{
				if (!double.TryParse(request.Query["latitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
					|| !double.TryParse(request.Query["longitude"], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
					return Results.BadRequest();
				var nearest = agencies.OrderBy(a => Distance(a, latitude, longitude)).Take(int.TryParse(request.Query["max-elements"], out var max) ? max : 10);
				var town = places.Where(p => Str(p["typeLieu"]) != "DEPARTEMENT").OrderBy(p => Kilometres(Num(p["lat"]), Num(p["lon"]), latitude, longitude)).First();
				return Json(new JsonObject
				{
					["agences"] = new JsonArray(nearest.Select(a => (JsonNode)Agency(a, Distance(a, latitude, longitude))).ToArray()),
					["communeMobileGeolocalisation"] = new JsonObject { ["libelleCommuneInsee"] = Str(town["libelleCommune"]), ["codeCommuneInsee"] = Str(town["codeCommune"]) }
				});
			});
			routes.Client.MapGet(P(ServicesUrlConstants.URL_AGENCY_GET_AGENCIES_BASE) + "/{code}", (string code, HttpRequest request) =>
				request.Query["type"] == "safir" && agencies.FirstOrDefault(a => Str(a["codeSafir"]) == code) is { } agency
					? Json(Agency(agency)) : Results.NotFound());

			MapAppointments(routes, state, agencies);
		}

		private static void MapAppointments(Routes routes, State state, JsonArray agencies)
		{
			var data = state.Appointments;
			var appointments = data["rendezVous"].AsArray();
			var configuration = data["configuration"];
			JsonNode SubSubject(long id) => data["sujets"].AsArray().SelectMany(s => s["motifs"].AsArray()).FirstOrDefault(m => (long)Num(m["id"]) == id);
			// Contact methods open to a subject's nature, as the configuration grants them.
			bool Allowed(JsonNode subSubject, string method)
			{
				var nature = Str(subSubject?["nature"]) == "INDEMNITE" ? "accesIndemnite" : "accesPlacement";
				return subSubject != null && Bool(configuration[nature])
					&& Bool(configuration[nature + method switch { "AGENCE" => "Agence", "TELEPHONE" => "Tel", _ => "Visio" }]);
			}
			bool Taken(JsonNode slot) => appointments.Any(a => Str(a["date"]) == Str(slot["date"]) && Str(a["heure"]) == Str(slot["heure"])
				&& Num(a["idSousActivite"]) == Num(slot["idSousActivite"]));
			IEnumerable<JsonObject> Free(string method) => state.Slots.Where(s => Str(s["methodeContact"]) == method && !Taken(s))
				.OrderBy(s => Str(s["date"])).ThenBy(s => Str(s["heure"]));
			string Start(JsonNode slot) => Str(slot["date"]) + "T" + Str(slot["heure"]) + ":00";

			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_HAS_ACCESS), () => Json(new JsonObject { ["hasAccess"] = Bool(data["acces"]) }));
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_USER_CONTACT_INFO), () =>
				Json(new JsonObject { ["email"] = Str(state.Account["email"]), ["telephone"] = Str(state.Account["telephone"]) }));
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_CONFIG_PRDVL), () => Json(configuration));
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_SUBJECTS), () => Json(data["sujets"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_REFERENTIAL_CANCEL_REASONS), () => Json(data["motifsAnnulation"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_NEXT_APPOINTMENTS), (long motifId) =>
			{
				var subSubject = SubSubject(motifId);
				if (subSubject == null)
					return Results.NotFound();
				var next = new JsonObject();
				foreach (var (method, key) in new[] { ("AGENCE", "dateAgence"), ("TELEPHONE", "dateTelephone"), ("VISIO", "dateVisio") })
					if (Allowed(subSubject, method) && Free(method).FirstOrDefault() is { } slot)
						next[key] = Start(slot);
				return Json(next);
			});
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_ALREADY_PLANNED_APPOINTMENT), (string typeMotif) =>
			{
				var planned = appointments.Where(a => Str(a["sujetId"]) == typeMotif).OrderBy(a => Str(a["date"]) + Str(a["heure"])).ToList();
				var result = new JsonObject { ["nbRdv"] = planned.Count };
				if (planned.Count > 0)
					result["date"] = Start(planned[0]);
				return Json(result);
			});
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_PLANNING), (string methodeContact, long motifId) =>
			{
				var subSubject = SubSubject(motifId);
				if (subSubject == null)
					return Results.NotFound();
				var free = Allowed(subSubject, methodeContact) ? Free(methodeContact).ToList() : new List<JsonObject>();
				var weeks = free.GroupBy(s => { var d = DateTime.Parse(Str(s["date"])); return d.AddDays(-(((int)d.DayOfWeek + 6) % 7)); })
					.Select(week =>
					{
						var result = new JsonObject();
						for (var i = 0; i < WeekDays.Length; i++)
						{
							var day = week.Key.AddDays(i);
							result[WeekDays[i]] = new JsonObject
							{
								["date"] = Format(day, "yyyy-MM-ddT00:00:00"),
								["creneaux"] = new JsonArray(week.Where(s => Str(s["date"]) == Format(day, "yyyy-MM-dd")).Select(s => (JsonNode)new JsonObject
								{
									["heure"] = Str(s["heure"]), ["duree"] = (int)Num(s["duree"]),
									["idSousActivite"] = (long)Num(s["idSousActivite"]), ["codeSafirReception"] = Str(s["codeSafir"])
								}).ToArray())
							};
						}
						return (JsonNode)result;
					});
				var sites = methodeContact != "AGENCE" ? new JsonArray() : new JsonArray(free.Select(s => Str(s["codeSafir"])).Distinct()
					.Select(code => agencies.First(a => Str(a["codeSafir"]) == code)).Select(a => (JsonNode)new JsonObject
					{
						["adresse"] = Str(a["adressePrincipale"]["ligne4"]), ["codePostalAndVille"] = Str(a["adressePrincipale"]["ligne6"]),
						["nomSite"] = Str(a["libelle"]), ["codeSafirAgence"] = Str(a["codeSafir"])
					}).ToArray());
				return Json(new JsonObject { ["agences"] = sites, ["nbCreneauDisponible"] = free.Count, ["semaines"] = new JsonArray(weeks.ToArray()) });
			});

			routes.User.MapPost(P(ServicesUrlConstants.URL_PRDVL_SAVE_APPOINTMENT), async (HttpRequest request) =>
			{
				var booking = await Body(request);
				var method = Str(booking?["methodeContactId"]);
				var subSubject = SubSubject((long)Num(booking?["motifId"]));
				if (subSubject == null || !Allowed(subSubject, method))
					return Results.StatusCode(StatusCodes.Status422UnprocessableEntity);
				var slot = Free(method).FirstOrDefault(s => Str(s["date"]) == Str(booking["date"]) && Str(s["heure"]) == Str(booking["heure"])
					&& Num(s["idSousActivite"]) == Num(booking["idActivite"]));
				if (slot == null)
					return Results.Conflict();
				var agency = agencies.First(a => Str(a["codeSafir"]) == Str(slot["codeSafir"]));
				var id = State.NewId("RDV");
				var appointment = new JsonObject
				{
					["idEncrypted"] = id, ["methodeContactId"] = method, ["date"] = Str(slot["date"]), ["heure"] = Str(slot["heure"]),
					["duree"] = (int)Num(slot["duree"]), ["commentaire"] = Str(booking["commentaire"]), ["motifLibelle"] = Str(subSubject["libelle"]),
					["sujetId"] = Str(booking["sujetId"]), ["motifId"] = (long)Num(subSubject["id"]),
					["idSousActivite"] = (long)Num(slot["idSousActivite"]), ["codeSafir"] = Str(slot["codeSafir"])
				};
				if (method == "TELEPHONE")
					appointment["numeroTelephone"] = Str(booking["telephone"]) ?? Str(state.Account["telephone"]);
				if (method == "VISIO")
					appointment["urlVisio"] = "https://visio.employment-agency.example/rendez-vous/" + id;
				if (booking["idTypeAccompagnementAdeda"] != null)
					appointment["idTypeAccompagnementAdeda"] = (long)Num(booking["idTypeAccompagnementAdeda"]);
				appointments.Add(appointment);
				return Json(booking);
			});
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_INCOMING_APPOINTMENTS), () =>
			{
				var adviser = state.Profile["conseiller"];
				var today = Format(DateTime.Today, "yyyy-MM-dd");
				return Json(new JsonArray(appointments.Where(a => string.CompareOrdinal(Str(a["date"]), today) >= 0).OrderBy(a => Str(a["date"]) + Str(a["heure"])).Select(a =>
				{
					var agency = agencies.First(g => Str(g["codeSafir"]) == Str(a["codeSafir"]));
					var result = Without(a, "sujetId", "motifId", "idSousActivite", "codeSafir");
					result["uniteAgence"] = new JsonObject
					{
						["adressePrincipale"] = new JsonObject { ["ligne4"] = Str(agency["adressePrincipale"]["ligne4"]), ["ligne6"] = Str(agency["adressePrincipale"]["ligne6"]) },
						["libelleLong"] = Str(agency["libelle"])
					};
					result["prenomConseiller"] = Str(adviser["prenom"]);
					result["nomConseiller"] = Str(adviser["nom"]);
					return (JsonNode)result;
				}).ToArray()));
			});
			routes.User.MapGet(P(ServicesUrlConstants.URL_PRDVL_CANCEL_APPOINTMENT), (string idRdv, long idMotif) =>
			{
				if (appointments.FirstOrDefault(a => Str(a["idEncrypted"]) == idRdv) is not { } appointment)
					return Results.NotFound();
				if (!data["motifsAnnulation"].AsArray().Any(m => (long)Num(m["id"]) == idMotif))
					return Results.StatusCode(StatusCodes.Status422UnprocessableEntity);
				appointments.Remove(appointment);
				return Results.Text("");
			});
		}

		private static string Simple(string text) =>
			new string((text ?? "").Normalize(NormalizationForm.FormD).Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
				.Select(c => c == '-' ? ' ' : char.ToLowerInvariant(c)).ToArray()).Trim();

		private static double Kilometres(double lat1, double lon1, double lat2, double lon2)
		{
			double Rad(double degrees) => degrees * Math.PI / 180;
			var a = Math.Pow(Math.Sin(Rad(lat2 - lat1) / 2), 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Pow(Math.Sin(Rad(lon2 - lon1) / 2), 2);
			return 6371 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
		}
	}
}
