/*
 * Computes a file's SHA-256 digest as 64 uppercase hex characters, removing the hyphens that
 * BitConverter inserts.
 */
using Newtonsoft.Json;
using System;

namespace PeltaRix
{
    // Allgemeine Dateiverarbeitung
    public class FileSystem
    {
        public static string GetCheckSum(string filename)
        {
            string hash = "";
            try
            {
                using (var sha256 = System.Security.Cryptography.SHA256.Create())
                {
                    using (var stream = System.IO.File.OpenRead(filename))
                    {
                        hash = BitConverter.ToString(sha256.ComputeHash(stream)).Replace("-", String.Empty);
                    }
                }

            }catch(Exception ex)
            {
                // A failure such as a missing or locked file is returned instead of thrown, so
                // callers must check for the "error: " prefix.
                hash = "error: " + ex.ToString();
            }
            return hash;
        }
    }
}
