/*
 * Provides helpers used by the rest of the program: it runs an external program and captures its
 * output, appends timestamped lines to a text log, converts strings to code page 1252 bytes and to
 * plain ASCII, and inserts one record into a MySQL table. Globals computes its paths once, the
 * first time the type is used, and FileSystem.Logger and DataBase both depend on them. DataBase
 * reports through Globals.tselogger. InitData carries the connection settings that DBlogger reads,
 * and its defaults apply until a caller overwrites the fields.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using MySql.Data.MySqlClient;

namespace ExtendedFunctions
{
	internal static class FileSystem
	{
		/// <summary>
		/// Ruft ein externes Program über einen Shell auf.
		/// </summary>
		/// <param name="ApplicationPath">Der Programm-Pfad.</param>
		/// <param name="ApplicationArguments">Die Programm-Argumente.</param>
		/// <param name="hidden">Soll das Programm versteckt gestartet werden?</param>
		/// <param name="Waiting">Soll auf das beenden des Programms gewartet werden?</param>
		/// <returns>Rückgabe der Shell.</returns>
		public static string ExecShell(string ApplicationPath, string ApplicationArguments, bool hidden, bool Waiting)
		{
			// UseShellExecute must be false for redirection to work. Only standard output is
			// redirected, so text the program writes to standard error is not part of the returned
			// string.
			Process Shell = new Process();
			Shell.StartInfo.FileName = ApplicationPath;
			Shell.StartInfo.Arguments = ApplicationArguments;
			Shell.StartInfo.UseShellExecute = false;
			Shell.StartInfo.CreateNoWindow = hidden;
			Shell.StartInfo.RedirectStandardOutput = true;

			Shell.Start();

			// Even when Waiting is false, ReadToEnd blocks until the program closes its output. It runs
			// before the wait, so a program that fills the pipe is not left blocked.
			string Output = Shell.StandardOutput.ReadToEnd();

			if (Waiting)
			{
				Shell.WaitForExit();
			}

			// Dispose releases the Process handle but does not end the child program, so a program
			// that was not awaited keeps running.
			Shell.Dispose();
			return Output;
		}

		/// <summary>
		/// Schreibt Text in eine Log-Datei
		/// </summary>
		/// <param name="Message">Log-Text</param>
		public static void Logger(string Message)
		{
			// Every exception is caught and dropped, so a locked file or missing rights lose the
			// message without telling the caller.
			try
			{
				// This writes TSELog.txt, which is a different file from Globals.LogFile
				// (TSELog-.txt), the path given to tselogger.
				string Logfile = Globals.LogFolder + @"\TSELog.txt";

				if (!Directory.Exists(Globals.LogFolder))
					Directory.CreateDirectory(Globals.LogFolder);
				if (!File.Exists(Logfile))
				{
					using (StreamWriter sw = File.CreateText(Logfile))
					{
						sw.WriteLine(LogTime() + Message);
					}
                }
				else
				{
                    using (StreamWriter sw = File.AppendText(Logfile))
                    {
                        sw.WriteLine(LogTime() + Message);
                    }
                }
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Erzeugt ein Zeitstempel für die Logger Funktion
		/// </summary>
		/// <returns>Zeitstempel</returns>
		public static string LogTime()
		{
			// The time is shown to hundredths of a second, so 14:07:09.456 becomes 14:07:09.45.
			// The trailing space separates the stamp from the message.
			return "(" + DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.ff") + ") ";
		}
	}

	/// <summary>
	/// Globale Daten für die ExtendedFunctions
	/// </summary>
	static class Globals
	{
		public static readonly string ExeFile = System.IO.Path.GetFileName(Assembly.GetExecutingAssembly().Location);
		public static readonly string ExeVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
		public static readonly string ExeName = Assembly.GetExecutingAssembly().GetName().Name;
		/// <summary>
		/// The path is taken from the Uri's LocalPath, so the result is a plain local directory.
		/// </summary>
		public static readonly string BaseFolder = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().Location).LocalPath);
		public static readonly string WorkDir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\PeltaRix";
		public static readonly string SubWorkDir = WorkDir + @"\TSE";
		public static readonly string LogFolder = SubWorkDir + @"\Logs";
		public static readonly string LogFile = LogFolder + @"\TSELog-.txt";
		/// <summary>
		/// The INI name follows the running process name, not the assembly name, so a process named
		/// Foo reads BaseFolder\Foo.INI.
		/// </summary>
		public static readonly string iniFile = BaseFolder + "\\" + Process.GetCurrentProcess().ProcessName + ".INI";
		/// <summary>
		/// The logger is built during type initialization, so if its constructor throws, every
		/// later access to Globals fails with a TypeInitializationException.
		/// </summary>
		public static Global.Logger tselogger = new Global.Logger(LogFile);
	}

    /// <summary>
    /// Holds a string as code page 1252 bytes. An empty input leaves _value null, and every
    /// instance member returns an empty result for it.
    /// </summary>
    internal class WDByte
    {
        public byte[] _value;
        public WDByte(string WindevString)
        {
            switch (WindevString)
            {
                case "":
                    _value = null;
                    break;
                default:
                    _value = StringToByte(WindevString);
                    break;
            }
        }

        public byte[] Value()
        {
            return _value;
        }

        /// <summary>
        /// Unlike the constructor, "" is not special-cased here, so an empty string returns a
        /// zero-length array instead of null.
        /// </summary>
        public static byte[] Value(string WindevString)
        {
            return StringToByte(WindevString);
        }

        public static byte[] StringToByte(string WindevString)
        {
            return Encoding.GetEncoding(1252).GetBytes(WindevString);
        }

        public string BitString()
        {
            if (_value == null)
                return "";
            // Gives hyphen-separated hex, so the bytes 0x41, 0x42 become "41-42".
            return BitConverter.ToString(_value);
        }

        public static string BitString(byte[] Value)
        {
            if (Value == null)
                return "";
            return BitConverter.ToString(Value);
        }

        public string ToASCIIString()
        {
            if (_value == null)
                return "";
            // The ASCII decoder turns each byte above 127 into '?' before ASCIIString applies its
            // own line-break handling.
            return Windev.ASCIIString(Encoding.ASCII.GetString(_value));
        }

        public Int64 Length()
        {
            if (_value == null)
                return 0;
            else
                return _value.Length;
        }
    }

    public static class Windev
	{
		public static string ASCIIString(string WindevString)
		{
			Encoding encodingASCII = Encoding.ASCII;
			Encoding encodingDefault = Encoding.Default;
			byte[] DefaultBytes = encodingDefault.GetBytes(WindevString);
			// Each CR byte becomes LF, so "a\r\nb" ends up as "a\n\nb". Any byte above 127 becomes
			// '?'.
			for (int i = 0; i < DefaultBytes.Length; i++)
			{
				if (DefaultBytes[i] == 13)
				{
					DefaultBytes[i] = 10;
				}
				else if (DefaultBytes[i] > 127)
				{
					DefaultBytes[i] = 63;
				}
			}
			// After the loop every byte is at most 127, so the conversion to ASCII and the
			// decoding into chars give the same visible characters.
			byte[] asciiBytes = Encoding.Convert(encodingDefault, encodingASCII, DefaultBytes);
			char[] asciiChars = new char[encodingASCII.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
			encodingASCII.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
			return new string(asciiChars);
		}

	}

	static class DataBase
	{
		/// <summary>
		/// The tse array needs at least 12 entries. Element 0 is never read, and a shorter array
		/// throws IndexOutOfRangeException before any connection is made.
		/// </summary>
		public static void DBlogger(InitData initdata, string[] tse)
		{
            Globals.tselogger.Information(String.Format("DB-Anbindung: {0} | {1} | {2}", initdata.DBIP, initdata.DBPort, initdata.DBName));

            // The database name is wrapped in backticks and any backtick inside it is doubled, so
            // "a`b" becomes `a``b`. The first column always receives the literal '0'.
            string query = "INSERT INTO `" + (initdata.DBName ?? "").Replace("`", "``") + "`.`tse` VALUES ('0',@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11);";

			//Connection string
			string connection = "host=" + initdata.DBIP + ";port=" + initdata.DBPort + ";user=" + initdata.DBUser + ";password=" + initdata.DBPassword + ";database=" + initdata.DBName + ";SslMode=none;";
			
			//Open connection
			MySqlConnection conn = new MySqlConnection(connection);
			MySqlCommand cmd = new MySqlCommand(query, conn);
			// The parameters follow the table's column order, not the array order: tse[5], tse[1],
			// a slice of tse[7], tse[6], tse[7], tse[4], tse[2], tse[3], then tse[8] to tse[11].
			cmd.Parameters.AddWithValue("@p0", tse[5]);
			cmd.Parameters.AddWithValue("@p1", tse[1]);
			// tse[7] must have at least 10 characters. Otherwise Substring throws outside the try
			// blocks, and the exception reaches the caller.
			cmd.Parameters.AddWithValue("@p2", tse[7].Substring(0, 10));
			cmd.Parameters.AddWithValue("@p3", tse[6]);
			cmd.Parameters.AddWithValue("@p4", tse[7]);
			cmd.Parameters.AddWithValue("@p5", tse[4]);
			cmd.Parameters.AddWithValue("@p6", tse[2]);
			cmd.Parameters.AddWithValue("@p7", tse[3]);
			cmd.Parameters.AddWithValue("@p8", tse[8]);
			cmd.Parameters.AddWithValue("@p9", tse[9]);
			cmd.Parameters.AddWithValue("@p10", tse[10]);
			cmd.Parameters.AddWithValue("@p11", tse[11]);

			// When opening or executing fails, the message is logged, both objects are disposed
			// and the method returns without rethrowing, so the caller cannot tell the insert
			// failed.
			try
			{
			    conn.Open();
			}
			catch (Exception e)
			{
                Globals.tselogger.Error(e.Message);
                conn.Dispose();
                cmd.Dispose();
                return;
			}

			try
			{
			    cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				Globals.tselogger.Error(e.Message);
				conn.Dispose();
				cmd.Dispose();
                return;
            }
			//close Connection
			conn.Close();
			conn.Dispose();
			cmd.Dispose();
		}
	}


	/// <summary>
	/// Values used to reach the database and a remote endpoint. DBPort stays a string because it is
	/// concatenated into the connection string unchanged.
	/// </summary>
	public class InitData
	{
		public string DBIP;       
		public string DBName;
		public string DBUser;
		public string DBPassword;
		public string DBPort;

		public string ip;
		public char   laufwerk;
		public string port;
		public string token;

		public InitData()
		{
      	    // ip, port and token stay null until a caller sets them, while the database fields
      	    // start with the defaults that DBlogger uses unless overwritten.
      	    laufwerk = '0';
			ip = null;
			port = null;
			token = null;
			DBIP = "127.0.0.1";
			DBPort = "3306";
			DBName = "tourist";
			DBUser = "";
			DBPassword = "";

		}

	}
}
