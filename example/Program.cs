using System;
using System.IO;
using PeltaRix;

namespace Example
{
    /// <summary>
    /// The front end's part: prints a file's SHA-256, its ASCII text and, for JSON, the same data as
    /// indented XML, and logs what it did into logs/example-yyyyMMdd.txt.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            var baseLogger = new BaseLogger("logs/");
            var log = new Logger("example");

            string checksum = PeltaRix.FileSystem.GetCheckSum(args[0]);
            Console.WriteLine("SHA-256: " + checksum);
            if (checksum.StartsWith("error: "))
            {
                log.Error("no checksum for " + args[0]);
            }
            else
            {
                string text = ExtendedFunctions.Windev.ASCIIString(File.ReadAllText(args[0]));
                Console.WriteLine(text);
                if (Text.IsJSON(text))
                    Console.WriteLine(Text.PrettyXml(Text.JsonToXml(text, "root")));
                log.Information("checked " + args[0]);
            }
            baseLogger.CloseAndFlush();
        }
    }
}
