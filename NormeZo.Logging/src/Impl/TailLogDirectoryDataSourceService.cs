/*
 * Reads the tail of the log files as one string. GetLogsWithMaxLength flushes the directory
 * service, then has a TailFileSetRenderer pull the file list through GetFileSet and render the
 * text. GetLogs delegates to it with DefaultMaxLength. Failures are logged and reported as a
 * marker string or an empty file list, not thrown.
 */
using System;
using NormeZo.IO;
using NormeZo.IO.Util;
using System.Linq;

namespace NormeZo.Logging.Impl
{
	public class TailLogDirectoryDataSourceService : ILogDataSourceService
	{
		static global::Serilog.ILogger Logger = global::Serilog.Log.ForContext<TailLogDirectoryDataSourceService>();

		private readonly ILogDirectoryService _logDirService;
		private readonly IDeviceFileSystem _fs;

		public int DefaultMaxLines { get; set; } = TailFileSetRenderer.DEFAULT_MAX_LINES;

		/// <summary>
		/// GetLogs passes this value through as the renderer's MaxLength.
		/// </summary>
		public int DefaultMaxLength { get; set; } = -1;

		public string LineTerminator { get; set; } = System.Environment.NewLine;

		public TailLogDirectoryDataSourceService(ILogDirectoryService logDirService, IDeviceFileSystem fs)
		{
			_logDirService = logDirService;
			_fs = fs;
		}

		public string GetLogs(int? maxLines = default(int?))
		{
			return GetLogsWithMaxLength(maxLength: DefaultMaxLength, maxLines: maxLines);
		}

		public string GetLogsWithMaxLength(int maxLength, int? maxLines = default(int?))
		{
			// GetFileSet is handed over as a delegate, so the renderer fetches the file list
			// itself. A null maxLines falls back to DefaultMaxLines.
			var tailRenderer = new TailFileSetRenderer(GetFileSet, _fs)
			{
				MaxLines = maxLines == null ? DefaultMaxLines : maxLines.Value,
				MaxLength = maxLength,
			};

			try
			{
				// Flushing first puts buffered events into the files before they are read.
				_logDirService.Flush();
				return tailRenderer.Render();
			}
			catch (Exception e)
			{
				Logger.Error(e, "GetLogs: cannot render");
			}

			// Reached only after an exception, so callers always get a string.
			return "* ERROR READING LOGS *";
		}

		private string[] GetFileSet()
		{
			try
			{
				// File names are sorted case-insensitively with the current culture, so "a.log"
				// and "A.log" compare equal.
				var ordered = _logDirService.GetLogFiles().OrderBy(s =>
				{
					return s;
				}, StringComparer.CurrentCultureIgnoreCase);
				return ordered.ToArray();
			}
			catch (Exception e)
			{
				Logger.Error(e, "cannot get file set");
			}

			// An empty set lets rendering go on with no files when listing fails.
			return new string[] { };
		}
	}
}
