using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ExtendedFunctions;
using MySql.Data.MySqlClient;
using Xunit;

// Globals and BaseLogger both replace Serilog's one static logger, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class ExtendedFunctionsTests
    {
        // The account that README.md and .ci/run make for the database `tourist`.
        const string DbUser = "tourist", DbPassword = "tourist";

        /// <summary>
        /// Builds TSELog-yyyyMMdd.txt from the local date, joined to Globals.LogFolder with a
        /// backslash, which matches how the day log is named.
        /// </summary>
        static string DayLog() => Globals.LogFolder + @"\TSELog-" + DateTime.Now.ToString("yyyyMMdd") + ".txt";

        // The day's log stays open in Serilog's file sink while it is read.
        static string ReadShared(string path)
        {
            // FileShare.ReadWrite lets this open succeed while the sink still holds the file for
            // writing. File.ReadAllText only shares for reading, so it would fail here.
            using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Returns how many rows the query yields and hands each row to read while the reader is on
        /// it. A null read only counts. Every call opens and disposes its own connection to
        /// database tourist.
        /// </summary>
        static long TseRows(string select, Action<MySqlDataReader> read = null)
        {
            using (var conn = new MySqlConnection($"host=127.0.0.1;port=3306;user={DbUser};password={DbPassword};database=tourist;SslMode=none;"))
            using (var cmd = new MySqlCommand(select, conn))
            {
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    long rows = 0;
                    // The callback runs inside the loop because the reader's current row is only
                    // valid until the next Read.
                    while (reader.Read()) { rows++; read?.Invoke(reader); }
                    return rows;
                }
            }
        }

        [Fact]
        public void ASCIIStringTurnsCarriageReturnsIntoLineFeedsAndHighCharactersIntoQuestionMarks()
        {
            // The carriage return becomes a line feed and the existing line feed stays, so
            // "a\r\nb" gives two line feeds.
            Assert.Equal("a\n\nb", Windev.ASCIIString("a\r\nb"));
            string high = Windev.ASCIIString("x\u00e4");
            // Only the prefix and the 0–127 range are checked, so the output's length for the
            // non-ASCII character is left open.
            Assert.StartsWith("x?", high);
            Assert.All(high, c => Assert.True(c <= 127));
        }

        [Fact]
        public void WDByteHoldsCodePage1252Bytes()
        {
            // Code page 1252 stores the non-ASCII letter as the single byte E4, so three
            // characters give three bytes. BitString joins them as hyphen-separated hex, and
            // ToASCIIString turns the byte above 127 into '?'.
            var bytes = new WDByte("AB\u00e4");
            Assert.Equal("41-42-E4", bytes.BitString());
            Assert.Equal("AB?", bytes.ToASCIIString());
            Assert.Equal(3, bytes.Length());
            var empty = new WDByte("");
            Assert.Equal("", empty.BitString());
            Assert.Equal("", empty.ToASCIIString());
            Assert.Equal(0, empty.Length());
        }

        [Fact]
        public void ExecShellReturnsWhatTheProgramPrinted()
        {
            // The trailing line feed is echo's own, so the output comes back unchanged.
            Assert.Equal("hello tse\n", ExtendedFunctions.FileSystem.ExecShell("echo", "hello tse", true, true));
            // More output than a pipe holds, while waiting for the program to end.
            var run = Task.Run(() => ExtendedFunctions.FileSystem.ExecShell("seq", "100000", true, true));
            // If the pipe were not drained while waiting, seq would block. The 30-second limit
            // turns that hang into a failure instead of a stuck run.
            Assert.True(run.Wait(TimeSpan.FromSeconds(30)));
            Assert.EndsWith("\n99999\n100000\n", run.Result);
        }

        [Fact]
        public void LoggerMakesAndAppendsToTheTseTextLog()
        {
            string logfile = Globals.LogFolder + @"\TSELog.txt";
            // Starting from no file makes the two lines below the only content. File.Delete does
            // nothing when the file is absent.
            File.Delete(logfile);
            ExtendedFunctions.FileSystem.Logger("first");
            ExtendedFunctions.FileSystem.Logger("second");
            string[] lines = File.ReadAllLines(logfile);
            Assert.Equal(2, lines.Length);
            // Each line is the timestamp in parentheses, with two fractional digits, followed by
            // the message.
            Assert.Matches(@"^\(\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\.\d\d\) first$", lines[0]);
            Assert.EndsWith(") second", lines[1]);
        }

        [Fact]
        public void TseLoggerWritesTheDaysLog()
        {
            // The GUID makes the message unique, so a match cannot come from an earlier run's
            // line.
            string message = "tse info " + Guid.NewGuid();
            Globals.tselogger.Information(message);
            Assert.Matches(@"\(\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\.\d{3}\) \[INFO\] " + message, ReadShared(DayLog()));
        }

        [Fact]
        public void DBloggerInsertsOneRecordInColumnOrder()
        {
            // Twelve distinct values make each column's source traceable. Index 7 holds an ISO
            // timestamp.
            string[] tse = Enumerable.Range(0, 12).Select(i => "value" + i).ToArray();
            tse[7] = "2026-12-13T10:15:00.000Z";
            long before = TseRows("SELECT id FROM tse");

            DataBase.DBlogger(new InitData { DBUser = DbUser, DBPassword = DbPassword }, tse);

            Assert.Equal(before + 1, TseRows("SELECT id FROM tse"));
            // p0 to p7 come from indexes 5, 1, the date part of index 7, then 6, 7, 4, 2 and 3. p8
            // to p11 keep indexes 8 to 11.
            string[] expected = { tse[5], tse[1], "2026-12-13", tse[6], tse[7], tse[4], tse[2], tse[3], tse[8], tse[9], tse[10], tse[11] };
            // Takes the row with the highest id and compares all twelve columns as strings.
            TseRows("SELECT p0, p1, p2, p3, p4, p5, p6, p7, p8, p9, p10, p11 FROM tse ORDER BY id DESC LIMIT 1",
                row => Assert.Equal(expected, Enumerable.Range(0, 12).Select(row.GetString)));
        }

        [Fact]
        public void DBloggerLogsARefusedLoginOrInsertAndAddsNoRow()
        {
            long before = TseRows("SELECT id FROM tse");
            // The current length marks where this test's log text starts. It is zero if no log
            // exists yet.
            int logged = File.Exists(DayLog()) ? ReadShared(DayLog()).Length : 0;
            string[] tse = Enumerable.Repeat("2026-12-13", 12).ToArray();

            DataBase.DBlogger(new InitData { DBUser = DbUser, DBPassword = "wrong" }, tse);

            Assert.Equal(before, TseRows("SELECT id FROM tse"));
            Assert.Matches(@"\[EROR\] .*Access denied for user 'tourist'", ReadShared(DayLog()).Substring(logged));

            // A database without the tse table: each failed insert gives its connection back to the pool.
            for (int i = 0; i < 3; i++)
                DataBase.DBlogger(new InitData { DBUser = DbUser, DBPassword = DbPassword, DBName = "information_schema" }, tse);
            Assert.Matches(@"\[EROR\] .*information_schema", ReadShared(DayLog()).Substring(logged));
            // TseRows connects to database tourist, so only DBlogger's sessions in
            // information_schema are counted. One session after three calls shows the connection
            // was reused.
            Assert.Equal(1, TseRows("SELECT ID FROM information_schema.PROCESSLIST WHERE USER = 'tourist' AND DB = 'information_schema'"));
        }
    }
}
