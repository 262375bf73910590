using System;
using System.IO;
using NormeZo.IO;
using NormeZo.Logging.Impl;
using NormeZo.Logging.Serilog.Sinks.RollingFile;
using Xunit;

namespace prinevio.Tests.Logging
{
    /// <summary>
    /// The logs attached to a report: written by the rolling file sink, read back by the tail
    /// source and encrypted with the crypto key, as LoggingModule wires them.
    /// </summary>
    public class CryptoLogTests
    {
        [Fact]
        public void Encrypted_logs_decrypt_with_the_crypto_key_to_the_lines_written()
        {
            var folder = Path.Combine(Path.GetTempPath(), "prinevio-logs-" + Guid.NewGuid().ToString("N"));
            var sink = SerilogFactory.CreateRollingFileSink(Path.Combine(folder, "{Date}.log"), 3);
            using (var logger = new Serilog.LoggerConfiguration().WriteTo.Sink(sink).CreateLogger())
            {
                logger.Information("job seeker {Id} signed in", 42);

                var logs = new AesChiperLogDataSourceService(
                    new TailLogDirectoryDataSourceService(sink, CrossDeviceFileSystem.Current), cryptoKey: "log-key");
                var encrypted = logs.GetLogs();

                Assert.DoesNotContain("signed in", encrypted);
                Assert.Contains("job seeker 42 signed in", logs.Decrypt(encrypted));
            }
            sink.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
