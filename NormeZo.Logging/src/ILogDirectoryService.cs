/*
 * Contract for flushing pending log output and listing the log files.
 */
using System.Collections.Generic;

namespace NormeZo.Logging
{
	public interface ILogDirectoryService
	{
		void Flush();
		IEnumerable<string> GetLogFiles();
		string GetCurrentLogFile();
	}
}
