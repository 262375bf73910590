// Stand-in for the back-end servers the app calls (REST services and the OAuth2 sign-in): one
// ASP.NET Core application on loopback, at the addresses prinevio.Configuration names.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using prinevio.Configuration.Sources.Constants;

namespace StandIn.Backend
{
	/// <summary>
	/// Starts the servers. Pinned services answer over HTTPS with the certificate localhost.pem;
	/// the Brasabex services and the remote configuration, whose clients do not pin, also answer
	/// over plain HTTP on a second port.
	/// </summary>
	public static class BackendServer
	{
		public static readonly string BaseUrl = new Uri(ServicesUrlConstants.URL_FACADE_SITUATIONS).GetLeftPart(UriPartial.Authority);
		public static readonly string PlainBaseUrl = new Uri(ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_CALENDAR).GetLeftPart(UriPartial.Authority);
		/// <summary>
		/// The remote configuration (feature flags and parameters), in the Firebase client-fetch form:
		/// {"entries": {key: value}, "state": "UPDATE"}; served on both ports.
		/// </summary>
		public const string RemoteConfigPath = "/v1/projects/prinevio/namespaces/firebase:fetch";

		/// <summary>
		/// Starts the servers and returns the running application (stop it with StopAsync): with a fresh
		/// state seeded from the data files, or, started for a phone, with what they kept beside its data
		/// at its last start. Standalone: logs to the console and stops on Ctrl+C; otherwise it stays
		/// silent and leaves the console to its host.
		/// </summary>
		/// <param name="phoneData">the data folder of the phone they serve: they keep their state in
		/// its folder "servers"</param>
		public static WebApplication Start(bool standalone = false, string phoneData = null)
		{
			var dir = AppContext.BaseDirectory;
			var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = dir });
			builder.Logging.ClearProviders();
			if (standalone)
				builder.Logging.AddSimpleConsole();
			else
				builder.Services.AddSingleton<IHostLifetime, HostedByCaller>();
			var certificate = X509Certificate2.CreateFromPemFile(Path.Combine(dir, "localhost.pem"));
			builder.WebHost.ConfigureKestrel(k =>
			{
				k.ListenLocalhost(new Uri(BaseUrl).Port, l => l.UseHttps(certificate));
				k.ListenLocalhost(new Uri(PlainBaseUrl).Port);
			});

			var app = builder.Build();
			var state = new State(Path.Combine(dir, "Data"), phoneData == null ? null : Path.Combine(phoneData, "servers"));
			var brasabexPath = P(ServicesUrlConstants.URL_BRASABEX_STATUS_UPDATE_CALENDAR).Split('/')[1];
			var gate = new SemaphoreSlim(1, 1);
			app.Use(async (context, next) =>
			{
				var path = context.Request.Path.Value ?? "";
				if (!context.Request.IsHttps && !path.StartsWith("/" + brasabexPath + "/") && path != RemoteConfigPath)
				{
					context.Response.StatusCode = StatusCodes.Status404NotFound;
					return;
				}
				// One request at a time: the state is shared by every endpoint. It is kept before the
				// answer leaves, so what the app was told outlives the servers.
				await gate.WaitAsync();
				context.Response.OnStarting(() => { state.Save(); return Task.CompletedTask; });
				try { await next(context); }
				finally { gate.Release(); }
			});

			var routes = new Routes(app,
				app.MapGroup("").AddEndpointFilter((c, next) => state.IsAuthorized(c.HttpContext, true) ? next(c) : ValueTask.FromResult<object>(Results.Unauthorized())),
				app.MapGroup("").AddEndpointFilter((c, next) => state.IsAuthorized(c.HttpContext, false) ? next(c) : ValueTask.FromResult<object>(Results.Unauthorized())),
				app.MapGroup("").AddEndpointFilter((c, next) => c.HttpContext.Request.Headers["authToken"] == EnvironmentConstants.HTTP_HEADER_AUTH_TOKEN_VALUE
					&& c.HttpContext.Request.Headers["environment"] == EnvironmentConstants.HTTP_HEADER_ENVIRONMENT_VALUE
					? next(c) : ValueTask.FromResult<object>(Results.Unauthorized())));
			SignIn.Map(routes, state, certificate);
			Profile.Map(routes, state);
			Compensation.Map(routes, state);
			Declaration.Map(routes, state);
			Documents.Map(routes, state);
			Agencies.Map(routes, state);

			app.StartAsync().GetAwaiter().GetResult();
			return app;
		}

		/// <summary>
		/// Route path of a configured address; "{0}" becomes the route value "id".
		/// </summary>
		internal static string P(string url) => Uri.UnescapeDataString(new Uri(url.Replace("{0}", "{id}")).AbsolutePath);

		internal static IResult Json(JsonNode node, int status = 200) =>
			Results.Text(node.ToJsonString(), "application/json", null, status);

		internal static IResult Pdf(string title, System.Collections.Generic.IEnumerable<string> lines) =>
			Results.File(Backend.Pdf.Make(title, lines), "application/pdf");

		internal static async Task<JsonObject> Body(HttpRequest request)
		{
			using var reader = new StreamReader(request.Body);
			var text = await reader.ReadToEndAsync();
			try { return JsonNode.Parse(text) as JsonObject; }
			catch (System.Text.Json.JsonException) { return null; }
		}

		/// <summary>
		/// A JSON value as text (strings unquoted, numbers and booleans as written), or null.
		/// </summary>
		internal static string Str(JsonNode node) =>
			node is JsonValue value && value.TryGetValue<string>(out var text) ? text : node?.ToJsonString();

		internal static double Num(JsonNode node) =>
			double.TryParse(Str(node), NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : 0;

		internal static bool Bool(JsonNode node) => Str(node) == "true";

		/// <summary>
		/// A copy of the object without the keys the servers keep for themselves.
		/// </summary>
		internal static JsonObject Without(JsonNode node, params string[] keys)
		{
			var copy = node.DeepClone().AsObject();
			foreach (var key in keys)
				copy.Remove(key);
			return copy;
		}

		internal static DateTime? Date(string text, string format) =>
			DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;

		internal static string Format(DateTime date, string format) => date.ToString(format, CultureInfo.InvariantCulture);

		internal static string Money(double amount) => amount.ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ',') + " EUR";

		private sealed class HostedByCaller : IHostLifetime
		{
			public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;
			public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
		}
	}

	/// <summary>
	/// Where endpoints go: open, for a signed-in user's bearer token, for any bearer token the
	/// sign-in issued (the app's unauthenticated client), or for the Brasabex header token.
	/// </summary>
	internal sealed record Routes(IEndpointRouteBuilder Open, IEndpointRouteBuilder User, IEndpointRouteBuilder Client, IEndpointRouteBuilder Brasabex);
}
