// Stand-in for Android's WebView under Forms' WebView renderer: a WebView on screen loads its source
// over HTTP as a browser would, following redirects, and raises Navigating before each address it goes
// to (initial load, redirect, link) - a cancelled one is not loaded, and an address of a scheme the
// browser cannot load (the app's own, say) ends in a failed Navigated - then Navigated once the page
// has loaded. The page shows on the screen as text, its links as tappable items. Like a phone with the
// stand-in servers' certificate installed, it trusts that certificate.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace StandIn.Phone
{
	sealed class Browser
	{
		const int MaxLines = 40;

		sealed class Tab
		{
			public int Generation;
			public bool Loading;
			public bool IgnoreSource;
			public string Url;
			public string Html;
			public string Error;
		}

		readonly ConditionalWeakTable<WebView, Tab> _tabs = new ConditionalWeakTable<WebView, Tab>();
		readonly HttpClient _http;
		readonly CookieContainer _cookies = new CookieContainer();

		public Browser()
		{
			var trusted = File.Exists(Path.Combine(AppContext.BaseDirectory, "localhost.pem"))
				? X509Certificate2.CreateFromPem(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "localhost.pem")))
				: null;
			var handler = new SocketsHttpHandler { AllowAutoRedirect = false, CookieContainer = _cookies };
			handler.SslOptions.RemoteCertificateValidationCallback = (sender, certificate, chain, errors) =>
				errors == System.Net.Security.SslPolicyErrors.None || (trusted != null && certificate != null && certificate.GetCertHashString() == trusted.GetCertHashString());
			_http = new HttpClient(handler);
		}

		/// <summary>
		/// Every cookie the browser keeps expires.
		/// </summary>
		public void ClearCookies()
		{
			foreach (Cookie cookie in _cookies.GetAllCookies())
				cookie.Expired = true;
		}

		/// <summary>
		/// The web view is on screen: it loads its source, and again whenever the source changes.
		/// </summary>
		public void Attach(WebView web)
		{
			var tab = _tabs.GetOrCreateValue(web);
			var controller = (IWebViewController)web;
			controller.EvaluateJavaScriptRequested += script => Task.FromResult<string>(null);
			controller.ReloadRequested += (s, e) =>
			{
				if (tab.Url != null)
					Navigate(web, tab.Url, WebNavigationEvent.Refresh);
			};
			web.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == WebView.SourceProperty.PropertyName && !tab.IgnoreSource)
					Load(web);
			};
			Load(web);
		}

		void Load(WebView web) => web.Source?.Load(new Loader(this, web));

		sealed class Loader : IWebViewDelegate
		{
			readonly Browser _browser;
			readonly WebView _web;

			public Loader(Browser browser, WebView web)
			{
				_browser = browser;
				_web = web;
			}

			public void LoadUrl(string url) => _browser.Navigate(_web, url, WebNavigationEvent.NewPage);

			public void LoadHtml(string html, string baseUrl)
			{
				var tab = _browser._tabs.GetOrCreateValue(_web);
				tab.Generation++;
				(tab.Url, tab.Html, tab.Error, tab.Loading) = (baseUrl, html, null, false);
				_browser.Navigated(_web, baseUrl, WebNavigationEvent.NewPage, WebNavigationResult.Success);
			}
		}

		async void Navigate(WebView web, string url, WebNavigationEvent kind)
		{
			var controller = (IWebViewController)web;
			var tab = _tabs.GetOrCreateValue(web);
			if (Cancelled(controller, url, kind))
				return;
			var generation = ++tab.Generation;
			tab.Loading = true;
			var current = url;
			try
			{
				for (var hops = 0; ; hops++)
				{
					if (!Uri.TryCreate(current, UriKind.Absolute, out var uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
					{
						(tab.Url, tab.Html, tab.Error, tab.Loading) = (current, null, "cannot load " + current, false);
						Navigated(web, current, kind, WebNavigationResult.Failure);
						return;
					}
					using (var response = await _http.GetAsync(uri))
					{
						if (generation != tab.Generation)
							return;
						var status = (int)response.StatusCode;
						if (status >= 300 && status < 400 && response.Headers.Location != null && hops < 20)
						{
							var location = response.Headers.Location;
							current = location.IsAbsoluteUri ? location.OriginalString : new Uri(uri, location).ToString();
							if (Cancelled(controller, current, WebNavigationEvent.NewPage))
							{
								tab.Loading = false;
								return;
							}
							continue;
						}
						var html = await response.Content.ReadAsStringAsync();
						if (generation != tab.Generation)
							return;
						(tab.Url, tab.Html, tab.Error, tab.Loading) = (current, html, null, false);
						Navigated(web, current, kind, WebNavigationResult.Success);
						return;
					}
				}
			}
			catch (HttpRequestException e)
			{
				if (generation != tab.Generation)
					return;
				(tab.Url, tab.Html, tab.Error, tab.Loading) = (current, null, e.Message, false);
				Navigated(web, current, kind, WebNavigationResult.Failure);
			}
		}

		static bool Cancelled(IWebViewController controller, string url, WebNavigationEvent kind)
		{
			var args = new WebNavigatingEventArgs(kind, new UrlWebViewSource { Url = url }, url);
			controller.SendNavigating(args);
			return args.Cancel;
		}

		/// <summary>
		/// As the renderer: the web view's source becomes the address loaded, then Navigated.
		/// </summary>
		void Navigated(WebView web, string url, WebNavigationEvent kind, WebNavigationResult result)
		{
			var tab = _tabs.GetOrCreateValue(web);
			tab.IgnoreSource = true;
			web.SetValueFromRenderer(WebView.SourceProperty, new UrlWebViewSource { Url = url });
			tab.IgnoreSource = false;
			((IWebViewController)web).SendNavigated(new WebNavigatedEventArgs(kind, new UrlWebViewSource { Url = url }, url, result));
		}

		/// <summary>
		/// The page as text: its address, title and text, its links as tappable items.
		/// </summary>
		public void Draw(WebView web, Action<string> line, Action<string, Action> link)
		{
			var tab = _tabs.GetOrCreateValue(web);
			line("web: " + (tab.Url ?? "(blank)") + (tab.Loading ? " (loading)" : ""));
			if (tab.Error != null)
				line("web error: " + tab.Error);
			if (string.IsNullOrEmpty(tab.Html))
				return;
			var html = Regex.Replace(tab.Html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			var title = Regex.Match(tab.Html, @"<title[^>]*>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			if (title.Success)
				line("# " + WebUtility.HtmlDecode(title.Groups[1].Value).Trim());
			var links = new List<(string Text, string Href)>();
			html = Regex.Replace(html, @"<a\b[^>]*href\s*=\s*[""']([^""']*)[""'][^>]*>(.*?)</a>", m =>
			{
				var text = WebUtility.HtmlDecode(Regex.Replace(m.Groups[2].Value, "<[^>]+>", "")).Trim();
				links.Add((text, WebUtility.HtmlDecode(m.Groups[1].Value)));
				return "[" + text + "]";
			}, RegexOptions.Singleline | RegexOptions.IgnoreCase);
			var lines = Text(html).Split('\n')
				.Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l.Length > 0).Take(MaxLines);
			foreach (var text in lines)
				line(text);
			foreach (var (text, href) in links.Where(l => l.Text.Length > 0))
				link(text, () => Navigate(web, tab.Url != null && Uri.TryCreate(new Uri(tab.Url), href, out var to) ? to.ToString() : href, WebNavigationEvent.NewPage));
		}

		/// <summary>
		/// The text an HTML fragment shows: a line per paragraph, heading, item or break.
		/// </summary>
		internal static string Text(string html) =>
			WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(html ?? "", @"<(br|/p|/div|/h\d|/li|/tr|/title)\b[^>]*>", "\n", RegexOptions.IgnoreCase), "<[^>]+>", ""));
	}
}
