using System;
using BnaEncrypt.Tools; //für komprimieren und dekomprimieren
using EnergieDatenerfassung.Tools; //für die Hash-Werte

namespace Example
{
    /// <summary>
    /// Beispiel: ruft die Werkzeuge der Bibliothek über die Kommandozeile auf
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // Befehl und Dateinamen aus den Argumenten lesen
            string _sCommand = args.Length > 0 ? args[0] : string.Empty;

            if (_sCommand == "compress" && args.Length == 3)
            {
                // Exit-Code 1, wenn das Werkzeug einen Fehler meldet
                Environment.ExitCode = new GZipStreamHelper().CompressFile(args[1], args[2]) ? 0 : 1;
            }
            else if (_sCommand == "decompress" && args.Length == 3)
            {
                Environment.ExitCode = new GZipStreamHelper().DecompressFile(args[1], args[2]) ? 0 : 1;
            }
            else if (_sCommand == "md5" && args.Length == 2)
            {
                Console.WriteLine(OSHash.OSMD5HashFromFile(args[1]));
            }
            else if (_sCommand == "sha1" && args.Length == 2)
            {
                Console.WriteLine(OSHash.OSSHA1HashFromFile(args[1]));
            }
            else
            {
                Console.WriteLine("Usage: Example.exe compress|decompress IN OUT | md5|sha1 FILE");
            }
        }
    }
}
