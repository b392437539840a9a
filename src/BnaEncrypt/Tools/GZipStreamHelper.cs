using System;
using System.IO.Compression; //für komprimieren und dekomprimieren
using System.IO; //für einlesen und speichern der Dateien

namespace BnaEncrypt.Tools
{
    /// <summary>
    /// Komprimiert und dekomprimiert Dateien im GZip-Format
    /// </summary>
    public class GZipStreamHelper
    {
        /// <summary>
        /// Puffergröße für das Lesen und Schreiben
        /// </summary>
        private const int BUFFERSIZE = 8192;

        /// <summary>
        /// Holds no state beyond the shared buffer size constant.
        /// </summary>
        public GZipStreamHelper() { }

        /// <summary>
        /// Komprimierung der übergebenen Datei
        /// Datei wird ausgelesen, anschließend komprimiert und an den gewünschten Pfad gelegt
        /// </summary>
        /// <param name="sInputFileName">Dateiname inklusive Verzeichnis der zu bearbeitenden Datei</param>
        /// <param name="sOutputFileName">Dateiname inklusive Verzeichnis der zu erzeugenden Datei</param>
        /// <returns>true, wenn die Datei komprimiert wurde; false nach einem Fehler</returns>
        public bool CompressFile(string sInputFileName, string sOutputFileName)
        {
            // Every exception is caught and shown in a message box; the result false tells the
            // caller that compression failed and the output file may be partial or empty.
            try
            {
                using (FileStream _oFSInput = new FileStream(sInputFileName, FileMode.Open, FileAccess.Read))
                {
                    // FileMode.Create truncates an existing output file before any data is read.
                    using (FileStream _oFSOutput = new FileStream(sOutputFileName, FileMode.Create))
                    {
                        // The GZip stream must be disposed before the output stream so that it
                        // flushes its last block and the gzip trailer; the nesting order
                        // guarantees this.
                        using (GZipStream _oGZipCompress
                                    = new GZipStream(_oFSOutput, CompressionMode.Compress))
                        //Eigentliches Komprimieren des GZipStream (GZip = .gz-Dateien)
                        {
                            //zu lesende Datei blockweise in einen Datenstrom einlesen:
                            int iByteCount = 0;
                            byte[] oByteData = new byte[BUFFERSIZE];
                            // Reads until Read returns zero; an empty input still yields a valid
                            // gzip file with no content.
                            while (true)
                            {
                                // read Puffer für Bytedaten
                                iByteCount = _oFSInput.Read(oByteData, 0, BUFFERSIZE);
                                //wenn bis zum Ende gelesen, dann brechen
                                if (iByteCount == 0)
                                {
                                    break;
                                }
                                //Bytedaten in den Datenstrom schreiben
                                _oGZipCompress.Write(oByteData, 0, iByteCount);
                            } //WhileSchleife
                        }
                    }
                }
                return true;
            }
            catch (Exception oEx)
            {
                // Needs a Windows Forms message loop context; called from a service this would
                // block or fail.
                System.Windows.Forms.MessageBox.Show(oEx.Message);
                return false;
            }
        }

        /// <summary>
        /// Entkomprimierung der übergebenen Datei
        /// Datei wird ausgelesen, anschließend dekomprimiert und an den gewünschten Pfad gelegt
        /// </summary>
        /// <param name="sInputFileName">Dateiname inklusive Verzeichnis der zu bearbeitenden Datei</param>
        /// <param name="sOutputFileName">Dateiname inklusive Verzeichnis der zu erzeugenden Datei</param>
        /// <returns>true, wenn die Datei dekomprimiert wurde; false nach einem Fehler</returns>
        public bool DecompressFile(string sInputFileName, string sOutputFileName)
        {
            // Same error handling as compression: failures such as a corrupt gzip header are shown
            // in a message box and give false.
            try
            {
                using (FileStream _oFSInput = new FileStream(sInputFileName, FileMode.Open, FileAccess.Read))
                {
                    using (FileStream _oFSOutput = new FileStream(sOutputFileName, FileMode.Create))
                    {
                        // Here the GZip stream wraps the input, the reverse of CompressFile, and
                        // reads decompressed bytes of any length per call.
                        using (GZipStream _oGZipDecompress
                                    = new GZipStream(_oFSInput, CompressionMode.Decompress))
                        //Eigentliches Dekomprimieren des GZipStream (GZip = .gz-Dateien)
                        {
                            //zu lesende Datei blockweise in einen Datenstrom einlesen:
                            int iByteCount = 0;
                            byte[] oByteData = new byte[BUFFERSIZE];
                            while (true)
                            {
                                //read(buffer, offset (Verschiebung im Speicher), count(Anzahl zu lesende Bytes))
                                iByteCount = _oGZipDecompress.Read(oByteData, 0, BUFFERSIZE);
                                if (iByteCount == 0)
                                {
                                    break;
                                }
                                // Only the bytes actually returned are written, since the last
                                // block is usually shorter than BUFFERSIZE.
                                _oFSOutput.Write(oByteData, 0, iByteCount);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception oEx)
            {
                System.Windows.Forms.MessageBox.Show(oEx.Message);
                return false;
            }
        }
    }
}
