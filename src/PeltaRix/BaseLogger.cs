using Serilog;
using System;

namespace PeltaRix
{
    /// <summary>
    /// Sets up the global logger to route events into one file per "LogFileName" property value.
    /// </summary>
    public class BaseLogger
    {
        public string BaseName { get; set; }
        public string LogFilePath { get; set; }

        public BaseLogger(string LogDir)
        {
            // BaseName is still null here because properties are assigned after the constructor
            // runs, so events without the property get a null key and their file takes BaseName
            // when it is first written.
            Serilog.Log.Logger = new LoggerConfiguration()
              .MinimumLevel.Debug()
              .WriteTo.Map("LogFileName", BaseName, (fileName, wt)
                  => wt.File($"{LogDir}{fileName ?? BaseName}-.txt",
                      // alle Logausgaben werden in die Logdatei geschrieben 
                      restrictedToMinimumLevel: Serilog.Events.LogEventLevel.Verbose,
                      // Format der Statusmeldung
                      outputTemplate: "({Timestamp:yyyy-MM-ddTHH:mm:ss.fff}) [{Level:u4}] {Message:lj}{NewLine}{Exception}",
                      // lege pro Tag eine neue Log-Datei an
                      rollingInterval: Serilog.RollingInterval.Day,
                      // Anzahl der Dateien nicht begrenzen
                      retainedFileCountLimit: null,
                      // Dateigröße auf 1 Gb setzen
                      fileSizeLimitBytes: 1073741824)
              ).CreateLogger();

        }
        public void CloseAndFlush()
        {
            Serilog.Log.CloseAndFlush();
        }
    }
}
