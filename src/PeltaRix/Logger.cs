/*
 * Tags every event with a LogFileName property, so the Map sink set up in BaseLogger routes the
 * event to a file named after that value.
 */
using Serilog;

namespace PeltaRix
{
    public class Logger
    {
        public string LogFileName { get; set; }
        public ILogger Log = null;

        public Logger(string LogFileName)
        {
            this.LogFileName = LogFileName;
            // ForContext binds the Log.Logger that is current at this moment, so BaseLogger must
            // be constructed first.
            this.Log = Serilog.Log.ForContext("LogFileName", LogFileName);
        }

        public void Debug(string Message)
        {
            // If Message contains a hole such as "{x}", LogFileName fills it.
            Log.Debug(Message, LogFileName);
        }

        public void Error(string Message)
        {
            Log.Error(Message, LogFileName);
        }

        public void Fatal(string Message)
        {
            Log.Fatal(Message, LogFileName);
        }

        public void Information(string Message)
        {
            Log.Information(Message, LogFileName);
        }

        public void Verbose(string Message)
        {
            Log.Verbose(Message, LogFileName);
        }

        public void Warning(string Message)
        {
            Log.Warning(Message, LogFileName);
        }
    }
}
