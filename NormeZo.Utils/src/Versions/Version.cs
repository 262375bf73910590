/*
 * Parses version strings into a fixed list of ten chunks and orders versions chunk by chunk. Parse
 * splits on '.', '-' and '_'. Chunks that parse as int are stored as numbers, missing chunks
 * become 0 and parts after the tenth are dropped, so "1.2" equals "1.2.0". Two numbers compare
 * numerically, but a number against text compares both as ordinal strings. Equals and CompareTo
 * both go through Compare, and CompareTo parses a non-Version argument from its string form.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Utils.Versions
{
	public class Version : IComparable
	{
		public const int MAX_CHUNKS = 10;

		public Version(string[] parts)
		{
			Chunks = new List<IComparable>(MAX_CHUNKS);

			for (int i = 0; i < MAX_CHUNKS; ++i)
			{
				var chunk = i < parts.Length ? parts[i] : "0";
				Chunks.Add(ParseChunk(chunk));
			}
		}

		public List<IComparable> Chunks { get; }

		public override string ToString()
		{
			return String.Join(".", Chunks);
		}

		public override bool Equals(object obj)
		{
			var version = obj as Version;
			if (version == null)
			{
				return false;
			}

			return CompareTo(version) == 0;
		}

		public override int GetHashCode()
		{
			int hash = 17;
			foreach (var chunk in Chunks)
			{
				hash = unchecked(hash * 31 + (chunk is string s ? StringComparer.CurrentCulture.GetHashCode(s) : chunk.GetHashCode()));
			}
			return hash;
		}

		public int CompareTo(object obj)
		{
			if (obj is Version version)
			{
				return Compare(this, version);
			}

			return Compare(this, Parse(obj));
		}

		public static int Compare(Version a, Version b)
		{
			int res = 0;
			for (int i = 0; i < a.Chunks.Count; ++i)
			{
				res = CompareChunks(a.Chunks[i], b.Chunks[i]);
				if (res != 0)
				{
					break;
				}
			}

			return res;
		}

		public static Version Parse(object obj)
		{
			// A null object parses from an empty string, which gives an empty text first chunk
			// followed by zeros.
			var versionString = obj == null ? "" : obj.ToString();
			return new Version(versionString.Split('.', '-', '_'));
		}

		static int CompareChunks(IComparable a, IComparable b)
		{
			if (a.GetType() != b.GetType())
			{
				// if version differ only by chunks than can't be converted to int
				// compair them as string
				return String.Compare(a.ToString(), b.ToString(), StringComparison.Ordinal);
			}

			return a.CompareTo(b);
		}

		static IComparable ParseChunk(string chunk)
		{
			if (Int32.TryParse(chunk, out int value))
			{
				return value;
			}

			return chunk;
		}
	}
}
