/*
 * Wraps the global Serilog logger behind instance methods. The constructor replaces the static
 * Log.Logger with a daily-rolling file logger, and each level method forwards its text to that
 * static logger. Because all instances write through one static logger, the most recently
 * constructed instance decides the target file for every instance.
 */
using System;
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace ExtendedFunctions.Global
{
    class Logger
    {
        /// <summary>
        /// Daily rolling inserts the date into the file name, so a logFile of app.txt yields files
        /// like appyyyyMMdd.txt. The global minimum of Debug drops events before the sink's Verbose
        /// restriction applies, so Verbose calls write nothing.
        /// </summary>
        public Logger(string logFile)
        {
            // konfiguriere Serilog für das Programm
            Log.Logger = new LoggerConfiguration()
                .MinimumLevel.Debug()
                .WriteTo.File(
                // Logdatei
                logFile,
                // alle Logausgaben werden in die Logdatei geschrieben 
                restrictedToMinimumLevel: LogEventLevel.Verbose,
                // Format der Statusmeldung
                outputTemplate: "({Timestamp:yyyy-MM-ddTHH:mm:ss.fff}) [{Level:u4}] {Message:lj}{NewLine}{Exception}",
                // lege pro Tag eine neue Log-Datei an
                rollingInterval: Serilog.RollingInterval.Day,
                // Anzahl der Dateien nicht begrenzen
                retainedFileCountLimit: null,
                // Dateigröße auf 1 Gb setzen
                fileSizeLimitBytes: 1073741824)
                .CreateLogger();
        }
        public void Information(string Message)
        {
            // Message is parsed as a message template, so braces in it are read as property holes
            // rather than as literal text.
            Serilog.Log.Information(Message);
        }

        public void Error(string Message)
        {
            Serilog.Log.Error(Message);
        }

        public void Fatal(string Message)
        {
            Serilog.Log.Fatal(Message);
        }

        public void Debug(string Message)
        {
            Serilog.Log.Debug(Message);
        }

        public void Warning(string Message)
        {
            Serilog.Log.Warning(Message);
        }
        public void Verbose(string Message)
        {
            Serilog.Log.Verbose(Message);
        }
        public void CloseAndFlush()
        {
            Serilog.Log.CloseAndFlush();
        }
    }
}
