/*
 * Drives FirmaMarcaSWS through the signing, timestamping, extracting and verifying calls against
 * the local signing service. Every test works in the inherited temp folder and creates its inputs
 * with NewFile. Each test checks the output paths the calls choose, the content recovered from the
 * signed files, and how bad input is reported: as an invalid result, as null, or as a
 * ConservazioneException. Several tests pass a signed file from one call straight into another, so
 * those assertions depend on signing having worked first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Text;
using GarroVik.Firma;
using GarroVik.Interface;
using Xunit;

namespace GarroVik.Tests
{
    public class FirmaMarcaSWSTests : TempFolderTest
    {
        private const string Url = "http://localhost/sws";
        private readonly FirmaMarcaSWS sws = new FirmaMarcaSWS();
        private const string Sha256 = "2.16.840.1.101.3.4.2.1";

        /// <summary>
        /// Decodes the CMS file and returns the digest algorithm OID of its first signer, which the
        /// tests compare with the Sha256 constant.
        /// </summary>
        private static string Digest(string path)
        {
            var cms = new SignedCms();
            cms.Decode(File.ReadAllBytes(path));
            return cms.SignerInfos[0].DigestAlgorithm.Value;
        }

        [Fact]
        public void FirmaRemotaFile_WritesSignedFiles()
        {
            string path = NewFile("atto.txt", "contenuto");
            // With no output path given, the signed file goes next to the input with .p7m
            // appended.
            ResultFirma cades = sws.FirmaRemotaFileP7M(path, Url, "mario", "pwd");
            Assert.True(cades.FirmaValida);
            Assert.Equal(path + ".p7m", cades.PathFileOutput);
            Assert.Equal("contenuto", Encoding.UTF8.GetString(sws.ExtractFileP7M_Byte(cades.PathFileOutput, Url)));
            Assert.Equal(Sha256, Digest(cades.PathFileOutput));

            string output = Path.Combine(folder, "firmato.p7m");
            Assert.Equal(output, sws.FirmaRemotaFileP7M(path, output, Url, "mario", "pwd").PathFileOutput);
            Assert.True(File.Exists(output));

            // PAdES is given no output path, so PathFileOutput is the input path itself, and that
            // file now holds the signed content in place of the original.
            ResultFirma pades = sws.FirmaRemotaFile(path, Url, "mario", "pwd", CostantiSdC.TipoFirmaFile.PAdES);
            Assert.True(pades.FirmaValida);
            Assert.Equal(path, pades.PathFileOutput);
            // The file at the input path is read back as signed data, which shows it was
            // overwritten in place.
            Assert.Equal("contenuto", Encoding.UTF8.GetString(sws.ExtractFileP7M_Byte(File.ReadAllBytes(path), Url)));

            string xml = Path.Combine(folder, "atto.xml");
            Assert.Equal(xml, sws.FirmaRemotaFile(path, xml, Url, "mario", "pwd", CostantiSdC.TipoFirmaFile.XAdES).PathFileOutput);
            Assert.True(File.Exists(xml));
        }

        [Fact]
        public void FirmaRemotaFile_List_ReportsEachFileInOrder()
        {
            string a = NewFile("a.txt", "A");
            string missing = Path.Combine(folder, "manca.txt");
            string b = NewFile("b.txt", "B");
            // The missing file sits in the middle, so a failure there must not stop the files
            // after it or change the order of the results.
            List<ResultFirma> results = sws.FirmaRemotaFileP7M(new List<string> { a, missing, b }, Url, "mario", "pwd");
            // Every entry reports its output path, even the one that failed; for a.txt, manca.txt
            // and b.txt these are a.txt.p7m, manca.txt.p7m and b.txt.p7m.
            Assert.Equal(new[] { a + ".p7m", missing + ".p7m", b + ".p7m" }, results.ConvertAll(r => r.PathFileOutput));
            Assert.True(results[0].FirmaValida);
            Assert.False(results[1].FirmaValida);
            Assert.NotNull(results[1].Messaggio);
            Assert.True(results[2].FirmaValida);
            Assert.Equal("B", Encoding.UTF8.GetString(sws.ExtractFileP7M_Byte(b + ".p7m", Url)));

            List<ResultFirma> pades = sws.FirmaRemotaFile(new List<string> { a }, Url, "mario", "pwd", CostantiSdC.TipoFirmaFile.PAdES);
            Assert.Equal(a, pades[0].PathFileOutput);
        }

        [Fact]
        public void MarcaRemotaFile_WritesTsdAndSpendsATimestamp()
        {
            // A new user name for every run makes the timestamp count start from a known state;
            // the count is kept per user, and other tests use other names.
            string user = "marca-" + Guid.NewGuid().ToString("N");
            // This URL ends with a slash and the later one does not: both forms must be accepted
            // and give the same counter.
            int before = sws.GetRemainingTimestamps("http://localhost/tsa/", user, "pwd");
            string p7m = NewFile("atto.pdf.p7m", "firmato");
            ResultMarcaTemporale marca = sws.MarcaRemotaFile(p7m, Url, "http://localhost/tsa", user, "pwd");
            Assert.True(marca.MarcaValida);
            // The .p7m extension is replaced rather than extended, so atto.pdf.p7m gives
            // atto.pdf.tsd.
            Assert.Equal(Path.Combine(folder, "atto.pdf.tsd"), marca.PathFileOutput);
            // One timestamp must cost exactly one unit.
            Assert.Equal(before - 1, sws.GetRemainingTimestamps("http://localhost/tsa", user, "pwd"));
            Assert.Equal(Sha256, Digest(marca.PathFileOutput));

#pragma warning disable CS0618
            ResultFirma obsoleta = sws.MarcaturaRemotaFile(p7m, Path.Combine(folder, "altro.tsd"), Url, "http://localhost/tsa", user, "pwd");
#pragma warning restore CS0618
            Assert.True(obsoleta.FirmaValida);
            Assert.True(File.Exists(obsoleta.PathFileOutput));
            // "localhost" alone is not an absolute URL, so the timestamp service URL is refused.
            Assert.ThrowsAny<Exception>(() => sws.GetRemainingTimestamps("localhost", user, "pwd"));
        }

        [Fact]
        public void ExtractFileP7M_GivesBackTheOriginal()
        {
            string path = NewFile("atto.txt", "originale");
            string p7m = sws.FirmaRemotaFileP7M(path, Url, "mario", "pwd").PathFileOutput;
            // The original is deleted, so it can only exist afterwards if extraction wrote it
            // again.
            File.Delete(path);

            ResultFirma extracted = sws.ExtractFileP7M(p7m, Url);
            Assert.True(extracted.FirmaValida);
            // With no folder given, the output is the signed path without .p7m, which is the
            // original path.
            Assert.Equal(path, extracted.PathFileOutput);
            Assert.Equal("originale", File.ReadAllText(path));

            // This folder does not exist yet and is two levels deep, so extraction must create it.
            string outFolder = Path.Combine(folder, "estratti", "nuova");
            Assert.Equal(Path.Combine(outFolder, "atto.txt"), sws.ExtractFileP7M(p7m, Url, outFolder).PathFileOutput);
            Assert.Equal("originale", File.ReadAllText(Path.Combine(outFolder, "atto.txt")));

            string fake = NewFile("falso.txt.p7m", "non firmato");
            // A file that is not valid CMS gives an invalid result with a message, not an
            // exception; the byte variant gives null.
            ResultFirma invalid = sws.ExtractFileP7M(fake, Url);
            Assert.False(invalid.FirmaValida);
            Assert.False(string.IsNullOrEmpty(invalid.Messaggio));
            Assert.Null(sws.ExtractFileP7M_Byte(fake, Url));
        }

        /// <summary>
        /// A fake page counter that records each call made with content as "name=text" and always
        /// answers 3; the overload that takes a path always answers null.
        /// </summary>
        private class CountPage : ICountPageFile
        {
            public List<string> Counted = new List<string>();
            public int? GetCountPage(string pathFile, List<string> reservedExt) { return null; }
            public int? GetCountPage(string fileName, byte[] content, List<string> reservedExt)
            {
                if (content == null)
                    return null;
                Counted.Add(fileName + "=" + Encoding.UTF8.GetString(content));
                return 3;
            }
        }

        [Fact]
        public void VerificaFileFirmato_ReportsValidAndCountsPages()
        {
            string pdf = sws.FirmaRemotaFileP7M(NewFile("doc.pdf", "pdf"), Url, "mario", "pwd").PathFileOutput;
            string txt = sws.FirmaRemotaFileP7M(NewFile("nota.txt", "txt"), Url, "mario", "pwd").PathFileOutput;
            string fake = NewFile("falso.pdf.p7m", "x");

            Assert.True(sws.VerificaFileFirmato(pdf, Url, "mario", "pwd").FirmaValida);
            // An empty list gives an empty result rather than an error.
            Assert.Empty(sws.VerificaFileFirmato(new List<string>(), Url, "mario", "pwd"));

            var counter = new CountPage();
            // An empty list of extensions is passed, so no extension is excluded through that
            // argument.
            List<ResultFirma> results = sws.VerificaFileFirmato(new List<string> { pdf, txt, fake }, Url, "mario", "pwd", counter, new List<string>());
            Assert.Equal(new[] { true, true, false }, results.ConvertAll(r => r.FirmaValida));
            Assert.Equal(3, results[0].NumPagine);
            Assert.Null(results[1].NumPagine);
            Assert.Null(results[2].NumPagine);
            // The counter was called only once, for the pdf, and got the signed file name together
            // with the extracted content, so the txt and the invalid file have no page count.
            Assert.Single(counter.Counted);
            Assert.Equal("doc.pdf.p7m=pdf", counter.Counted[0]);
            Assert.NotNull(results[2].Messaggio);
        }

        [Fact]
        public void VerificaEExtractFileMarcatoTSD_GiveTheStampDate()
        {
            // One second is taken off the start so that a timestamp taken within the same clock
            // tick still falls inside the range.
            DateTime start = DateTime.UtcNow.AddSeconds(-1);
            string tsd = sws.MarcaRemotaFile(NewFile("atto.pdf", "marcato"), Url, "http://localhost/tsa", "mario", "pwd").PathFileOutput;

            DateTime? date = sws.VerificaFileMarcatoTSD(tsd, Url, "mario", "pwd");
            Assert.True(date >= start && date <= DateTime.UtcNow);

            string output = Path.Combine(folder, "estratto.pdf");
            ResultMarcaTemporale result = sws.ExtractFileMarcatoTSD(tsd, output, Url, out DateTime? dataMarca);
            Assert.True(result.MarcaValida);
            // The date returned by extraction must equal the date returned by verification of the
            // same file.
            Assert.Equal(date, dataMarca);
            Assert.Equal("marcato", File.ReadAllText(output));

            Assert.Equal("marcato", Encoding.UTF8.GetString(sws.ExtractFileMarcatoTSD_Byte(File.ReadAllBytes(tsd), Url, out dataMarca)));
            Assert.Equal(date, dataMarca);

            string fake = NewFile("falso.tsd", "x");
            // An invalid timestamp file gives null from verification, and an invalid result with a
            // null date from extraction, not an exception.
            Assert.Null(sws.VerificaFileMarcatoTSD(fake, Url, "mario", "pwd"));
            Assert.False(sws.ExtractFileMarcatoTSD(fake, output, Url, out dataMarca).MarcaValida);
            Assert.Null(dataMarca);
        }

        [Fact]
        public void CheckCredenzialiFirmaRemota_ReadsSignerIdentifier()
        {
            // The identifier comes back exactly as the user name was given, including '@' and '.'
            // characters.
            Assert.Equal("RSSMRA80A01H501U", sws.CheckCredenzialiFirmaRemota(Url, "RSSMRA80A01H501U", "pwd"));
            Assert.Equal("mario.rossi@ente.it", sws.CheckCredenzialiFirmaRemota(Url, "mario.rossi@ente.it", "pwd"));
        }

        [Fact]
        public void MaxSizeKB_Soap_RefusesLargerFile()
        {
            // A 3000-byte file, worked against both limits: 2 KB is 2048 bytes, which is under
            // 3000, so the call throws; 3 KB is 3072 bytes, which is at least 3000, so the call
            // passes.
            string path = NewFile("grande.txt", new string('x', 3000));
            var limited = new FirmaMarcaSWS(new ConfigFirmaMarcaSWS { MaxSizeKB_Soap = 2 });
            Assert.Throws<ConservazioneException>(() => limited.FirmaRemotaFileP7M(path, Url, "mario", "pwd"));
            Assert.True(new FirmaMarcaSWS(new ConfigFirmaMarcaSWS { MaxSizeKB_Soap = 3 }).FirmaRemotaFileP7M(path, Url, "mario", "pwd").FirmaValida);
        }

        [Fact]
        public void ErrorPaths_ThrowConservazioneException()
        {
            string missing = Path.Combine(folder, "manca.p7m");
            // An empty path, a missing file, null bytes, an empty output path and an empty
            // password must all come out as ConservazioneException, not as the underlying IO or
            // argument exception.
            Assert.Throws<ConservazioneException>(() => sws.ExtractFileP7M("", Url));
            Assert.Throws<ConservazioneException>(() => sws.ExtractFileP7M(missing, Url));
            Assert.Throws<ConservazioneException>(() => sws.ExtractFileP7M_Byte("", Url));
            Assert.Throws<ConservazioneException>(() => sws.ExtractFileP7M_Byte(missing, Url));
            Assert.Throws<ConservazioneException>(() => sws.ExtractFileP7M_Byte((byte[])null, Url));
            Assert.Throws<ConservazioneException>(() => sws.ExtractFileMarcatoTSD("", "out", Url, out _));
            Assert.Throws<ConservazioneException>(() => sws.ExtractFileMarcatoTSD(missing, "out", Url, out _));
            Assert.Throws<ConservazioneException>(() => sws.ExtractFileMarcatoTSD(NewFile("a.tsd", "x"), "", Url, out _));
            Assert.Throws<ConservazioneException>(() => sws.FirmaRemotaFile(NewFile("a.txt", "x"), Url, "mario", "", CostantiSdC.TipoFirmaFile.CAdES));
        }
    }
}
