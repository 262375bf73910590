// Stand-in for the back-end servers: what they hold in memory, seeded at start from the data files
// in Data/ for one job seeker, or taken up again from their folder where they kept it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using static StandIn.Backend.BackendServer;

namespace StandIn.Backend
{
	/// <summary>
	/// Dates in the data files are written relative to the day the servers start: "@D+n" (today
	/// plus n days), "@M+n/d" (day d of the current month plus n months) or "@A+n/d" (the same
	/// from the month being declared); d may be "last"; then an optional " HH:mm[:ss]" and
	/// "|format" (yyyy-MM-dd by default).
	/// </summary>
	internal sealed class State
	{
		public readonly JsonObject Account, Profile, Compensation, Letters, Documents, Agencies, Appointments, Declaration, RemoteConfig;
		/// <summary>
		/// The current declaration period ends on PeriodEnd and is about the month before it.
		/// </summary>
		public readonly DateTime PeriodEnd, Month;

		public readonly Dictionary<string, (string Nonce, DateTime Expires)> Codes = new();
		/// <summary>
		/// Access token: its sign-in session, or null for a token of the app itself.
		/// </summary>
		public readonly Dictionary<string, (string Session, DateTime Expires)> AccessTokens = new();
		public readonly Dictionary<string, string> RefreshTokens = new(), IdTokens = new();

		/// <summary>
		/// The classic declaration once sent (as the app reads it back), and the proofs it asks for
		/// ("code_context_situation").
		/// </summary>
		public JsonObject Dsm;
		public readonly List<string> PendingProofs = new();
		public DateTime? LastDeclared;
		/// <summary>
		/// The enriched declaration (actualisationEnrichie of the data file), as the app reads it.
		/// </summary>
		public readonly JsonObject Dac;
		public bool DacStarted, DacValidated;
		public readonly Dictionary<string, DateTime> PdfTokens = new();
		public int FailedLogins;
		public DateTime BlockedUntil;
		public int SuggestionCount;

		public readonly Dictionary<string, byte[]> Files = new();
		public readonly Dictionary<string, Conversion> Conversions = new();
		/// <summary>
		/// Appointment slots of the coming working days, made from the templates of the data file.
		/// </summary>
		public readonly List<JsonObject> Slots = new();

		/// <summary>
		/// What is kept across starts: every public field but the enriched declaration (a part of
		/// Declaration), the remote configuration (read again at each start, as the console's), the
		/// slots (made again from today), the conversions under way and the files (kept one a file).
		/// </summary>
		private static readonly FieldInfo[] Kept = typeof(State).GetFields(BindingFlags.Public | BindingFlags.Instance)
			.Where(f => f.Name is not (nameof(Dac) or nameof(RemoteConfig) or nameof(Slots) or nameof(Conversions) or nameof(Files))).ToArray();
		private static readonly JsonSerializerOptions KeptOptions = new() { IncludeFields = true };
		private readonly string folder;
		private string keptText;

		/// <param name="folder">where the servers keep what they hold, to take it up again at the next
		/// start; null: nothing is kept</param>
		public State(string dataDirectory, string folder = null)
		{
			this.folder = folder;
			JsonObject Load(string name) => JsonNode.Parse(File.ReadAllText(Path.Combine(dataDirectory, name + ".json")), null,
				new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsObject();
			if (folder != null && File.Exists(Path.Combine(folder, "state.json")))
			{
				keptText = File.ReadAllText(Path.Combine(folder, "state.json"));
				var kept = JsonNode.Parse(keptText);
				// Set by reflection, read-only fields included.
				foreach (var field in Kept)
					field.SetValue(this, kept[field.Name].Deserialize(field.FieldType, KeptOptions));
				foreach (var file in Directory.GetFiles(folder, "*.pdf"))
					Files[Path.GetFileNameWithoutExtension(file)] = File.ReadAllBytes(file);
				Dac = Declaration["actualisationEnrichie"].AsObject();
			}
			else
			{
				Declaration = Load("declaration");
				Resolve(Declaration["periodes"], default);
				PeriodEnd = DateTime.Parse(Str(Declaration["periodes"]["periodeCourante"]["fin"])).Date;
				Month = new DateTime(PeriodEnd.Year, PeriodEnd.Month, 1).AddMonths(-1);
				Resolve(Declaration, Month);
				Account = Load("account");
				Profile = Load("profile");
				Compensation = Load("compensation");
				Letters = Load("letters");
				Documents = Load("documents");
				Agencies = Load("agencies");
				Appointments = Load("appointments");
				foreach (var node in new JsonNode[] { Profile, Compensation, Letters, Documents, Appointments })
					Resolve(node, Month);

				Dac = Declaration["actualisationEnrichie"].AsObject();
				Dac["moisActualisation"] = Format(Month, "yyyy-MM-dd");
				Dac["dateFinActualisation"] = Format(PeriodEnd, "yyyy-MM-dd");
				LastDeclared = DateTime.Parse(Str(Declaration["derniereActualisation"]));
			}
			RemoteConfig = Load("remote-config");
			foreach (var (key, value) in RemoteConfigValues)
				RemoteConfig[key] = value;
			Resolve(RemoteConfig, Month);

			var day = DateTime.Today;
			for (var count = 0; count < (int)Num(Appointments["joursOuvres"]);)
			{
				day = day.AddDays(1);
				if (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday)
					continue;
				count++;
				foreach (var template in Appointments["creneaux"].AsArray())
					foreach (var hour in template["heures"].AsArray())
						Slots.Add(new JsonObject
						{
							["methodeContact"] = Str(template["methodeContact"]), ["codeSafir"] = Str(template["codeSafir"]),
							["date"] = Format(day, "yyyy-MM-dd"), ["heure"] = Str(hour),
							["duree"] = (int)Num(template["duree"]), ["idSousActivite"] = (long)Num(template["idSousActivite"])
						});
			}
		}

		/// <summary>
		/// Writes what the servers hold to their folder, when they have one and it changed.
		/// </summary>
		public void Save()
		{
			if (folder == null)
				return;
			Directory.CreateDirectory(folder);
			var text = new JsonObject(Kept.Select(f => KeyValuePair.Create(f.Name, JsonSerializer.SerializeToNode(f.GetValue(this), f.FieldType, KeptOptions)))).ToJsonString();
			if (text != keptText)
			{
				File.WriteAllText(Path.Combine(folder, "state.json.new"), text);
				File.Move(Path.Combine(folder, "state.json.new"), Path.Combine(folder, "state.json"), true);
				keptText = text;
			}
			foreach (var (id, pdf) in Files)
				if (!File.Exists(Path.Combine(folder, id + ".pdf")))
					File.WriteAllBytes(Path.Combine(folder, id + ".pdf"), pdf);
		}

		public static string NewId(string prefix = "") => prefix + Convert.ToHexString(RandomNumberGenerator.GetBytes(8));

		/// <summary>
		/// True for a live bearer token the sign-in issued; userOnly also wants a signed-in user.
		/// </summary>
		public bool IsAuthorized(HttpContext context, bool userOnly)
		{
			var header = context.Request.Headers.Authorization.ToString();
			return header.StartsWith("Bearer ")
				&& AccessTokens.TryGetValue(header.Substring(7), out var token)
				&& token.Expires > DateTime.UtcNow
				&& (!userOnly || token.Session != null);
		}

		/// <summary>
		/// The declaration state as the situations service reports it.
		/// </summary>
		public string StatusUpdateCode =>
			DacValidated ? "actualisation-validee-eligible-prochaine"
			: Dsm != null ? "actualisation-encours-modifiable-periode"
			: DacStarted ? "actualisation-enrichie-encours-periode"
			: "actualisation-eligible-periode";

		private static void Resolve(JsonNode node, DateTime month)
		{
			if (node is JsonObject obj)
			{
				foreach (var key in obj.Select(p => p.Key).ToList())
					if (obj[key] is JsonValue value && value.TryGetValue<string>(out var text) && text.StartsWith("@"))
						obj[key] = RelativeDate(text, month);
					else
						Resolve(obj[key], month);
			}
			else if (node is JsonArray array)
			{
				for (var i = 0; i < array.Count; i++)
					if (array[i] is JsonValue value && value.TryGetValue<string>(out var text) && text.StartsWith("@"))
						array[i] = RelativeDate(text, month);
					else
						Resolve(array[i], month);
			}
		}

		private static string RelativeDate(string token, DateTime month)
		{
			var parts = token.Substring(1).Split('|');
			var when = parts[0].Split(' ');
			var today = DateTime.Today;
			DateTime date;
			if (when[0][0] == 'D')
				date = today.AddDays(int.Parse(when[0].Substring(1)));
			else
			{
				var offset = when[0].Substring(1).Split('/');
				var first = (when[0][0] == 'A' ? month : new DateTime(today.Year, today.Month, 1)).AddMonths(int.Parse(offset[0]));
				date = offset[1] == "last" ? first.AddMonths(1).AddDays(-1) : first.AddDays(int.Parse(offset[1]) - 1);
			}
			if (when.Length > 1)
				date += TimeSpan.Parse(when[1]);
			return Format(date, parts.Length > 1 ? parts[1] : "yyyy-MM-dd");
		}
	}

	/// <summary>
	/// Files sent for conversion into one PDF, before the app saves the result as a document.
	/// </summary>
	internal sealed class Conversion
	{
		public readonly List<(string Name, string Mime, byte[] Data)> Files = new();
		public readonly DateTime Created = DateTime.UtcNow;
		public string Error;
	}
}
