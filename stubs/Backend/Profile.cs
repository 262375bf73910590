// Stand-in for the back-end servers: the job seeker's profile (typology, civil state, situations,
// file, adviser, searched jobs) and the app's remote configuration.
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using prinevio.Configuration.Sources.Constants;
using static StandIn.Backend.BackendServer;

namespace StandIn.Backend
{
	internal static class Profile
	{
		public static void Map(Routes routes, State state)
		{
			routes.User.MapGet(P(ServicesUrlConstants.URL_FACADE_USER_TYPOLOGY), () => Json(state.Profile["typologie"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_FACADE_CIVIL_STATE), () => Json(state.Profile["etatCivil"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_FACADE_FILE_BENEFICIARY), () => Json(state.Profile["dossier"]));
			routes.User.MapGet(P(ServicesUrlConstants.URL_FACADE_SITUATIONS), () => Json(Situations(state)));
			routes.User.MapGet(P(ServicesUrlConstants.URL_FACADE_AGENT), () => Json(new JsonObject
			{
				["conseiller"] = state.Profile["conseiller"].DeepClone(),
				["agence"] = new JsonObject { ["codeSaphir"] = Str(state.Profile["codeSafirAgence"]) }
			}));
			routes.User.MapGet(P(ServicesUrlConstants.URL_GET_JOB_PROFILE), () => Json(state.Declaration["metiersRecherches"]));

			routes.Open.MapMethods(RemoteConfigPath, new[] { "GET", "POST" }, () =>
				Json(new JsonObject { ["entries"] = state.RemoteConfig.DeepClone(), ["state"] = "UPDATE" }));
			routes.Open.MapGet(P(Str(state.RemoteConfig["url_visio_pdf"])), () =>
				Pdf("Rendez-vous en visioconférence", state.Appointments["aideVisio"].AsArray().Select(Str)));
		}

		/// <summary>
		/// Registration, compensation and the declaration state, as they stand now.
		/// </summary>
		public static JsonObject Situations(State state)
		{
			var periods = state.Declaration["periodes"];
			var statusUpdate = new JsonObject
			{
				["codeStatut"] = state.StatusUpdateCode,
				["periodeCourante"] = periods["periodeCourante"].DeepClone(),
				["periodePrecedante"] = periods["periodePrecedante"].DeepClone(),
				["periodeProchaine"] = periods["periodeProchaine"].DeepClone()
			};
			if (state.LastDeclared is { } last)
				statusUpdate["dateDerniereActualisation"] = Format(last, "yyyy-MM-ddTHH:mm:ss");
			return new JsonObject
			{
				["inscription"] = state.Profile["inscription"].DeepClone(),
				["actualisation"] = statusUpdate,
				["indemnisation"] = state.Profile["indemnisation"].DeepClone()
			};
		}
	}
}
