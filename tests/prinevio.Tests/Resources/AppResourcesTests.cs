/*
 * Reads the app's AppResources.resx and the source files as text, and checks two things. First,
 * every key that the designer's GetString calls or the XAML i18n Translate markup refers to has
 * non-blank text. Second, every Format call on an AppResources key in C# succeeds with as many
 * arguments as the call passes. The repository root is found by walking up from the test binaries,
 * and the tests and obj folders are left out of the scan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using NormeZo.Utils.Formaters;
using Xunit;

namespace prinevio.Tests.Resources
{
	// These read the sources and the app's (prinevio) AppResources.resx as files.
	public class AppResourcesTests
	{
		static readonly string Root = FindRoot();
		static readonly string ResDir = Path.Combine(Root, "prinevio", "src", "Res");

		static string FindRoot()
		{
			var dir = new DirectoryInfo(AppContext.BaseDirectory);
			// Climbs parent folders until one contains a "prinevio" folder.
			while (!Directory.Exists(Path.Combine(dir.FullName, "prinevio")))
			{
				dir = dir.Parent;
			}
			return dir.FullName;
		}

		/// <summary>
		/// Maps each data element's name to its value. A repeated name makes ToDictionary throw,
		/// which fails both tests.
		/// </summary>
		static Dictionary<string, string> Texts() =>
			XDocument.Load(Path.Combine(ResDir, "AppResources.resx")).Root.Elements("data")
				.ToDictionary(d => (string)d.Attribute("name"), d => (string)d.Element("value"));

		static IEnumerable<string> Sources(string pattern) =>
			Directory.EnumerateFiles(Root, pattern, SearchOption.AllDirectories)
				.Where(f => !f.Contains(Path.DirectorySeparatorChar + "tests" + Path.DirectorySeparatorChar)
				            && !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar));

		[Fact]
		public void EveryKeyOfTheDesignerAndTheXamlHasAText()
		{
			var texts = Texts();
			// Designer keys are the quoted literals passed to GetString, with their escapes
			// undone. XAML keys come either from the markup-extension form, with optional "Text="
			// and quotes, or from the element form. Whichever group matched supplies the key.
			var keys = Directory.EnumerateFiles(ResDir, "AppResources*.Designer.cs")
				.SelectMany(f => Regex.Matches(File.ReadAllText(f), @"ResourceManager\.GetString\(""((?:[^""\\]|\\.)*)""").Cast<Match>())
				.Select(m => Regex.Unescape(m.Groups[1].Value))
				.Concat(Sources("*.xaml").SelectMany(f => Regex.Matches(File.ReadAllText(f),
						@"\{i18n:Translate\s+(?:Text=)?'?(\w+)'?\s*\}|<i18n:Translate\s+Text=""(\w+)""").Cast<Match>())
					.Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value))
				.Distinct().ToList();

			var missing = keys.Where(k => !texts.TryGetValue(k, out var text) || string.IsNullOrWhiteSpace(text)).ToList();

			// Without this floor, patterns that matched nothing would leave "missing" empty and
			// the test would pass.
			Assert.True(keys.Count > 1800, $"only {keys.Count} keys found");
			Assert.True(missing.Count == 0, "no text for: " + string.Join(", ", missing));
		}

		[Fact]
		public void EveryKeyTheCodeFormatsTakesItsArguments()
		{
			var texts = Texts();
			var failures = new List<string>();
			int calls = 0;
			foreach (var file in Sources("*.cs"))
			{
				var code = File.ReadAllText(file);
				// Group 1 is the formatter, and group 2 is the key, which may be qualified and may
				// end in FormatKeyForAccessible(). The trailing comma is required, so calls with
				// no arguments are skipped.
				foreach (Match m in Regex.Matches(code, @"\b(string|String|ParameterizedStringFormater|ZaltevanStringFormater)\.Format\(\s*(?:[\w\.]*\.)?AppResources\.(\w+)(?:\.FormatKeyForAccessible\(\))?\s*,"))
				{
					calls++;
					var key = m.Groups[2].Value;
					// Each argument is the string "1". Counting starts just after the comma that
					// follows the key.
					var args = Enumerable.Repeat((object)"1", CountArguments(code, m.Index + m.Length)).ToArray();
					try
					{
						if (m.Groups[1].Value == "ParameterizedStringFormater")
						{
							ParameterizedStringFormater.Format(texts[key], args);
						}
						else
						{
							// String and ZaltevanStringFormater calls are both checked with
							// string.Format.
							string.Format(texts[key], args);
						}
					}
					catch (Exception e) when (e is FormatException || e is KeyNotFoundException)
					{
						// A key with no resx entry is reported as a KeyNotFoundException,
						// alongside placeholder errors.
						failures.Add($"{key} with {args.Length} argument(s) ({Path.GetFileName(file)}): {e.Message}");
					}
				}
			}

			Assert.True(calls > 100, $"only {calls} format calls found");
			Assert.True(failures.Count == 0, string.Join(Environment.NewLine, failures));
		}

		// Counts the arguments after the format up to the call's closing parenthesis; one
		// "new[] { a, b }" argument counts its items, as params does.
		static int CountArguments(string code, int start)
		{
			var args = new List<string> { "" };
			int depth = 0;
			// The loop ends when depth drops below 0, at the call's own closing parenthesis. For "
			// a, f(b, c))", the comma inside f(...) is at depth 1, so the count is 2.
			for (int i = start; depth >= 0; i++)
			{
				char c = code[i];
				if (c == '"')
				{
					// Jumps to the next quote, so commas and brackets inside a string literal are
					// ignored.
					i = code.IndexOf('"', i + 1);
					continue;
				}
				if (c == '(' || c == '[' || c == '{') depth++;
				if (c == ')' || c == ']' || c == '}') depth--;
				if (c == ',' && depth == 0)
				{
					args.Add("");
				}
				else if (depth >= 0)
				{
					args[args.Count - 1] += c;
				}
			}
			var single = args[0].Trim();
			if (args.Count == 1 && single.StartsWith("new") && single.Contains("{"))
			{
				// " new[] { x, y })" gives the single argument "new[] { x, y }". Splitting from
				// '{' on commas counts 2.
				return single.Substring(single.IndexOf('{')).Split(',').Length;
			}
			return args.Count;
		}
	}
}
