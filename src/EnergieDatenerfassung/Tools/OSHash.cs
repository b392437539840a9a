using System;
using System.Security.Cryptography;
using System.IO;

namespace EnergieDatenerfassung.Tools
{
    /// <summary>
    /// Klasse für die Generierung eines Hash-Wertes, 
    /// zur eindeutigen Identifizierung von Dateien (MD5 bzw. SHA1)
    /// Aus der Sicherheit bedenklich, Kollisionen bereits bekannt, aber schnell und gut für versioning geeignet
    /// </summary>
    public class OSHash
    {
        /// <summary>
        /// Holds no state; both hash methods are static, so an instance is never needed to call
        /// them.
        /// </summary>
        public OSHash() { }

        /// <summary>
        /// Berechnung des HASH-Wertes für die übergebene Datei
        /// </summary>
        /// <param name="sFileToHash">Dateiname inkl. Pfad für die Bearbeitung</param>
        /// <returns>String mit den Ergebnis der Berechnung</returns>
        public static string OSMD5HashFromFile(string sFileToHash)
        {
            // die zu bearbeitende Datei öffnen (binary)
            FileStream _oFileStream = new FileStream(sFileToHash, FileMode.Open, FileAccess.Read);

            // Ergebnistring für den Hash initialsieren
            string _sHash = string.Empty;

            // The stream is opened before the try, so a missing file throws straight to the
            // caller, while a failing hash still closes the file in finally.
            try
            {
                // Objekt für die Hashvariablen anlegen
                MD5CryptoServiceProvider _oMD5 = new MD5CryptoServiceProvider();

                // Berechnung auf Basis des FileStreams
                byte[] _arrHashValue = _oMD5.ComputeHash(_oFileStream);

                // umwandeln der Byte-Werte in einen String
                _sHash = BitConverter.ToString(_arrHashValue);
            }
            finally
            {
                // FileStream aufräumen
                _oFileStream.Close();
            }

            // BitConverter yields uppercase hex pairs joined by dashes, so MD5 gives 47
            // characters, e.g. "D4-1D-...".
            return _sHash;
        }

        /// <summary>
        /// Berechnung des HASH-Wertes für die übergebene Datei
        /// </summary>
        /// <param name="sFileToHash">Dateiname inkl. Pfad für die Bearbeitung</param>
        /// <returns>String mit den Ergebnis der Berechnung</returns>
        public static string OSSHA1HashFromFile(string sFileToHash)
        {
            // Opened read-only, so a file that another process holds open for reading can still be
            // hashed.
            FileStream _oFileStream = new FileStream(sFileToHash, FileMode.Open, FileAccess.Read);

            string _sHash = string.Empty;

            try
            {
                SHA1Managed _oSHA1 = new SHA1Managed(); 
                byte[] _arrHashValue = _oSHA1.ComputeHash(_oFileStream);
                // SHA1 has 20 bytes, giving 59 characters; compare only with strings of the same
                // format.
                _sHash = BitConverter.ToString(_arrHashValue);
            }
            finally
            {
                _oFileStream.Close();
            }

            return _sHash;
        }

    }
}
