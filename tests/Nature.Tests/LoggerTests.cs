/*
 * Checks that the static logger drops messages below its level by logging one debug and one info
 * message, then reading today's log file.
 */
using System;
using System.IO;
using Nature.Common;
using Xunit;

namespace Nature.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void Log_writes_only_messages_at_or_above_the_set_level()
        {
            // LogLEVEL is static, so it is saved and restored in finally to leave other tests
            // unaffected.
            Logger.LEVEL saved = Logger.LogLEVEL;
            // GUID texts keep these messages apart from lines that earlier runs wrote to the same
            // daily file.
            string debug = Guid.NewGuid().ToString();
            string info = Guid.NewGuid().ToString();
            try
            {
                Logger.LogLEVEL = Logger.LEVEL._INFO;
                Logger.Log(Logger.LEVEL._DEBUG, "LoggerTests", debug);
                Logger.Log(Logger.LEVEL._INFO, "LoggerTests", info);
            }
            finally
            {
                Logger.LogLEVEL = saved;
            }

            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Nature", "log" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
            string text = File.ReadAllText(file);
            Assert.Contains("[_INFO][null_null][LoggerTests]" + info, text);
            Assert.DoesNotContain(debug, text);
        }
    }
}
