// Stand-in phone class for NormeZo.Atinternet's Android AtInternetService (NormeZo/Atinternet/AtInternetService.cs,
// over the AT Internet Android SDK), which CrossAtInternet creates: the same class, name and
// namespace. It records the tags it is sent, in order, in Sent (one line each: "page ...",
// "action ...", "visitor ...") and logs them; as on Android, tagging needs Initialize first.
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.LoggerFacade;

namespace NormeZo.Atinternet
{
	public class AtInternetService : AbstractAtInternetService
	{
		private static readonly ILogger Logger = Log.ForContext<AtInternetService>();

		private readonly List<string> _sent = new List<string>();
		private readonly object _lock = new object();
		private XitiConfiguration _config;

		public IReadOnlyList<string> Sent
		{
			get { lock (_lock) return _sent.ToArray(); }
		}

		public override void Initialize(XitiConfiguration config)
		{
			_config = config;
			Logger.Info("AT Internet site={0} log={1} level2={2}", config.Site, config.Log, config.Level2);
		}

		public override void TagPage(string pageName, int visitorId, int visitorCategory, IDictionary<int, string> indicators = null, int subsite = -1)
		{
			Record($"page {pageName} visitor={visitorId}/{visitorCategory}{Indicators(indicators)}{Indicators(AppIndicators)} subsite={subsite}");
		}

		public override void TagPage(string pageName, IDictionary<int, string> indicators = null, int subsite = -1)
		{
			Record($"page {pageName}{Indicators(indicators)}{Indicators(AppIndicators)} subsite={subsite}");
		}

		public override void TagAction(string actionName, TagActionType actionType, int subsite = -1)
		{
			Record($"action {actionName} type={actionType} subsite={subsite}");
		}

		public override void SetVisitor(int visitorId) => SetVisitor(visitorId.ToString());

		public override void SetVisitor(string visitorId) => Visitor(visitorId);

		public override void SetVisitor(int visitorId, int visitorCategory) => Visitor($"{visitorId}/{visitorCategory}");

		public override void SetVisitor(string visitorId, int visitorCategory) => Visitor($"{visitorId}/{visitorCategory}");

		public override void UnsetVisitor() => Visitor(null);

		private void Visitor(string visitor)
		{
			Record($"visitor {visitor ?? "unset"}");
		}

		private void Record(string line)
		{
			if (_config == null)
			{
				throw new InvalidOperationException("AT Internet must be initialized first");
			}

			lock (_lock)
			{
				_sent.Add(line);
			}
			Logger.Info("AT Internet {0}", line);
		}

		// Null values are not sent, as on Android.
		private static string Indicators(IDictionary<int, string> indicators) =>
			string.Concat((indicators ?? new Dictionary<int, string>()).Where(i => i.Value != null).Select(i => $" x{i.Key}={i.Value}"));
	}
}
