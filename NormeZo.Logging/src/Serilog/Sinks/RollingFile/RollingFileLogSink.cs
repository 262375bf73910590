using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace NormeZo.Logging.Serilog.Sinks.RollingFile
{
	/// <summary>
	/// Rolling file sink that also tells which files it writes, so the logs can be read back.
	/// </summary>
	public class RollingFileLogSink : ILogEventSink, ILogDirectoryService, IDisposable
	{
		readonly global::Serilog.Sinks.RollingFile.RollingFileSink _sink;
		readonly string _directory;
		readonly string _searchPattern;

		public RollingFileLogSink(string pathFormat, ITextFormatter formatter, long? fileSizeLimitBytes, int? retainedFileCountLimit)
		{
			_sink = new global::Serilog.Sinks.RollingFile.RollingFileSink(pathFormat, formatter, fileSizeLimitBytes, retainedFileCountLimit);
			_directory = Path.GetDirectoryName(pathFormat);
			// The sink puts the date (and a _NNN suffix once a file is full) where {Date} stands.
			_searchPattern = Path.GetFileName(pathFormat).Replace("{Date}", "*");
		}

		public void Emit(LogEvent logEvent)
		{
			_sink.Emit(logEvent);
		}

		public void Flush()
		{
			_sink.FlushToDisk();
		}

		public IEnumerable<string> GetLogFiles()
		{
			if (!Directory.Exists(_directory))
			{
				return new string[] { };
			}
			return Directory.GetFiles(_directory, _searchPattern);
		}

		/// <summary>
		/// The file names sort by date, so the last one is the file being written.
		/// </summary>
		public string GetCurrentLogFile()
		{
			return GetLogFiles().OrderBy(f => f, StringComparer.OrdinalIgnoreCase).LastOrDefault();
		}

		public void Dispose()
		{
			_sink.Dispose();
		}
	}
}
