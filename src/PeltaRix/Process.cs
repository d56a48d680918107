/*
 * Static helpers for locating process files: the main-module path of a running process, the
 * per-user VirtualStore folder, and a substring test against the 32-bit Program Files folder.
 */
using System.Diagnostics;
using System.Linq;
using System;
using System.IO;

namespace PeltaRix
{
    public class Process
    {
        public static string getFilePath(string exeFileName)
        {
            // First throws InvalidOperationException when no process has that name, and with
            // several matches it takes the first one returned.
            System.Diagnostics.Process RunningProcess = System.Diagnostics.Process.GetProcessesByName(exeFileName).First();
            return RunningProcess.MainModule.FileName;
        }

        public static string getVirtualFilePath()
        {
            string LocalApplicationData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            string VirtualStoreBasePath = LocalApplicationData + Path.DirectorySeparatorChar + "VirtualStore";

            // Hidden-Verzeichnis von UAC virtualisierten Verzeichnissen

            return VirtualStoreBasePath;
        }

        public static bool isInProgramFiles(string exeFileName)
        {
            if (exeFileName.Contains(ProgramFilesx86()))
            {
                return true;
            }

            return false;
        }

        private static string ProgramFilesx86()
        {
            // A 64-bit process (pointer size 8), or a 32-bit process under WOW64 (which sets
            // PROCESSOR_ARCHITEW6432), is running on 64-bit Windows, where 32-bit programs live
            // under ProgramFiles(x86).
            if (8 == IntPtr.Size || (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }
    }
}
