/*
 * Builds one string from the latest lines of a set of files. Render calls the getter, walks the
 * returned paths from last to first, reads each file in full through the IDeviceFileSystem and
 * appends its lines in reverse. It stops at MaxLines or MaxLength, so the last line of the last
 * file comes first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using NormeZo.IO;

namespace NormeZo.IO.Util
{
	/// <summary>
	/// Tails a set of files, going
	/// backward through the files and
	/// reading lines backwards until
	/// the given count is saturated.
	/// Useful for displaying the tail
	/// end of a log that has rolling
	/// files.
	/// </summary>
	public class TailFileSetRenderer : IDataTextRenderer
	{
		public const int DEFAULT_MAX_LINES = 1000;

		readonly IDeviceFileSystem _fs;

		Func<string[]> _fileSetGetter;

		public TailFileSetRenderer (Func<string[]> orderedFileSetGetter, IDeviceFileSystem fs)
		{
			MaxLines = DEFAULT_MAX_LINES;
			// Zero or less disables the length cap, because Render checks it only when above zero.
			MaxLength = -1;
			LineTerminator = Environment.NewLine;
			_fileSetGetter = orderedFileSetGetter;
			_fs = fs;
		}
		
		public int MaxLines { get; set; }
		
		public int MaxLength { get; set; }

		public string LineTerminator { get; set; }

		public string Render ()
		{
			int readLines = 0;

			var sb = new StringBuilder ();
			bool maxLengthReached = false;

			var orderedFileSet = _fileSetGetter ();
			for (int i = orderedFileSet.Length - 1; i >= 0; i--) {
				var lines = ReadAllLines (orderedFileSet [i]);
				lines.Reverse ();
				foreach (var line in lines) {					
					// Stops before a line that would bring the text to MaxLength, without counting
					// that line's terminator; e.g. length 6 plus a 4-character line reaches 10 and
					// stops.
					if (readLines >= MaxLines || (MaxLength > 0 && sb.Length + line.Length >= MaxLength)) {
						maxLengthReached = true;
						break;
					}

					sb.Append (line);
					sb.Append (LineTerminator);
					readLines++;
				}
				if (readLines >= MaxLines || maxLengthReached) {
					break;
				}
			}


			return sb.ToString();
		}

		List<string> ReadAllLines (string filePath)
		{
			var lines = new List<string> ();

			// ReadWrite sharing lets a file that another handle still holds for writing be opened.
			using (var fileStream = _fs.OpenFile (filePath, DeviceFileMode.Open, DeviceFileAccess.Read, DeviceFileShare.ReadWrite)) {
				var sr = new StreamReader (fileStream);

				while (sr.Peek() >= 0) {
					var line = sr.ReadLine ();
					lines.Add (line);
				}
			}
			return lines;
		}
	}
}
