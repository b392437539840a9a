/*
 * Checks the gzip helper and the two file hash functions, each test working in its own temporary
 * directory that Dispose deletes. Each compression test runs the helper in one direction and the
 * framework's GZipStream in the other, so only the helper is under test. The hash tests fix the
 * output format and require a missing file to throw.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using BnaEncrypt.Tools;
using EnergieDatenerfassung.Tools;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets a fresh directory and Dispose
    /// runs after each one.
    /// </summary>
    public class ToolsTests : IDisposable
    {
        // Eigenes temporäres Verzeichnis je Test
        private readonly string _sDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        // Testdaten länger als ein Puffer von 8192 Bytes
        private readonly byte[] _arrData = Enumerable.Range(0, 20000).Select(i => (byte)(i * 7 % 251)).ToArray();

        public void Dispose()
        {
            // Recursive delete also removes the files the test wrote.
            Directory.Delete(_sDir, true);
        }

        [Fact]
        public void CompressFile_WritesGzipOfInput()
        {
            string _sInput = Path.Combine(_sDir, "in.bin"), _sOutput = Path.Combine(_sDir, "out.gz");
            File.WriteAllBytes(_sInput, _arrData);

            // Eingabe ist zugleich von einem Leser geöffnet
            using (File.OpenRead(_sInput))
            {
                // The open read handle makes the test fail if CompressFile cannot share its input
                // with another reader; the return value is ignored and the output is checked by
                // decompressing instead.
                new GZipStreamHelper().CompressFile(_sInput, _sOutput);
            }

            using (GZipStream _oGZip = new GZipStream(File.OpenRead(_sOutput), CompressionMode.Decompress))
            using (MemoryStream _oResult = new MemoryStream())
            {
                _oGZip.CopyTo(_oResult);
                Assert.Equal(_arrData, _oResult.ToArray());
            }
        }

        [Fact]
        public void DecompressFile_RestoresGzipFile()
        {
            string _sInput = Path.Combine(_sDir, "in.gz"), _sOutput = Path.Combine(_sDir, "out.bin");
            // Disposing the GZipStream writes the end of the gzip data before DecompressFile reads
            // the file.
            using (GZipStream _oGZip = new GZipStream(File.Create(_sInput), CompressionMode.Compress))
            {
                _oGZip.Write(_arrData, 0, _arrData.Length);
            }

            new GZipStreamHelper().DecompressFile(_sInput, _sOutput);

            Assert.Equal(_arrData, File.ReadAllBytes(_sOutput));
        }

        [Fact]
        public void HashFromFile_GivesDashedUpperCaseHex()
        {
            string _sFile = Path.Combine(_sDir, "abc.txt");
            File.WriteAllText(_sFile, "abc");

            // Expected strings are 16 and 20 bytes as uppercase hex pairs joined by dashes.
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", OSHash.OSMD5HashFromFile(_sFile));
            Assert.Equal("A9-99-3E-36-47-06-81-6A-BA-3E-25-71-78-50-C2-6C-9C-D0-D8-9D", OSHash.OSSHA1HashFromFile(_sFile));
        }

        [Fact]
        public void HashFromFile_MissingFileThrows()
        {
            string _sFile = Path.Combine(_sDir, "missing.txt");

            // Neither function may return a value for a missing file.
            Assert.Throws<FileNotFoundException>(() => OSHash.OSMD5HashFromFile(_sFile));
            Assert.Throws<FileNotFoundException>(() => OSHash.OSSHA1HashFromFile(_sFile));
        }
    }
}
