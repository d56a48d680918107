/*
 * Xunit tests for PeltaRix: named loggers writing separate daily files under one BaseLogger, the
 * SHA-256 checksum, process and folder path lookups, and JSON and XML conversion. The logger test
 * replaces Serilog's static logger and restores it. The process test copies /bin/sleep, so it
 * needs a Unix-like system.
 */
using System;
using System.IO;
using PeltaRix;
using Xunit;

namespace Tests
{
    public class PeltaRixTests
    {
        [Fact]
        public void EachLoggerWritesItsOwnFile()
        {
            // A new directory per run keeps old log files out of the checks. The trailing slash is
            // needed because file names are appended directly.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
            // BaseLogger replaces Serilog.Log.Logger, so the previous logger is put back
            // afterwards.
            var previous = Serilog.Log.Logger;
            var baseLogger = new BaseLogger(dir);
            // The {0} placeholder is filled with the logger's name, so "for {0}" is logged as "for
            // alpha".
            new Logger("alpha").Information("for {0}");
            new Logger("beta").Warning("beta only");
            // Flushing and closing before the reads ensures both files are complete.
            baseLogger.CloseAndFlush();
            Serilog.Log.Logger = previous;

            string day = DateTime.Now.ToString("yyyyMMdd");
            string alpha = File.ReadAllText(dir + "alpha-" + day + ".txt");
            Assert.Contains("[INFO] for alpha", alpha);
            Assert.DoesNotContain("beta only", alpha);
            Assert.Contains("[WARN] beta only", File.ReadAllText(dir + "beta-" + day + ".txt"));
        }

        [Fact]
        public void GetCheckSumGivesTheSha256OrAnError()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            // The expected digest of "abc" is upper-case hex without separators.
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", PeltaRix.FileSystem.GetCheckSum(file));
            Assert.StartsWith("error: ", PeltaRix.FileSystem.GetCheckSum(file + ".missing"));
        }

        [Fact]
        public void ProcessFindsPaths()
        {
            // Including the process id keeps the copied program's name unique to this run.
            string name = "tsesleep" + System.Diagnostics.Process.GetCurrentProcess().Id;
            string program = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", program, true);
            using (var started = System.Diagnostics.Process.Start(program, "30"))
            {
                // The finally kills the 30-second sleeper even when the assertion fails.
                try { Assert.Equal(program, PeltaRix.Process.getFilePath(name)); }
                finally { started.Kill(); }
            }

            string localData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            Assert.Equal(Path.Combine(localData, "VirtualStore"), PeltaRix.Process.getVirtualFilePath());

            // Setting the variable gives isInProgramFiles a root to compare against on systems
            // that lack it.
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", @"C:\Program Files (x86)");
            Assert.True(PeltaRix.Process.isInProgramFiles(@"C:\Program Files (x86)\Tourist\kasse.exe"));
            Assert.False(PeltaRix.Process.isInProgramFiles(@"C:\Tourist\kasse.exe"));
        }

        [Fact]
        public void TextConvertsBetweenJsonAndXml()
        {
            Assert.True(Text.IsJSON(" {\"a\": 1} "));
            Assert.True(Text.IsJSON("[1, 2]"));
            Assert.False(Text.IsJSON("{\"a\": }"));
            Assert.False(Text.IsJSON("42"));

            // Without a root name, the single top-level property becomes the root element. With
            // "root", several properties are wrapped.
            Assert.Equal("<a><b>1</b></a>", Text.JsonToXml("{\"a\": {\"b\": 1}}"));
            Assert.Equal("<root><a>1</a><b>2</b></root>", Text.JsonToXml("{\"a\": 1, \"b\": 2}", "root"));
            // Attributes become "@"-prefixed keys, repeated elements become an array, and all
            // values come back as strings.
            Assert.Equal("{\"r\":{\"@id\":\"7\",\"i\":[\"1\",\"2\"]}}", Text.XmlToJson("<r id=\"7\"><i>1</i><i>2</i></r>"));
            // The declaration is dropped, each attribute goes on its own indented line and the
            // empty element self-closes. Line endings are normalised so the comparison works on
            // any platform.
            Assert.Equal("<r\n  a=\"1\"\n  b=\"2\">\n  <c />\n</r>", Text.PrettyXml("<?xml version=\"1.0\"?><r a=\"1\" b=\"2\"><c/></r>").Replace("\r\n", "\n"));
        }
    }
}
