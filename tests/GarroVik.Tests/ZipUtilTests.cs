/*
 * Exercises ZipUtil and UtilClient by building archives from folders, file paths, streams and XML
 * documents, saving them to files, streams or byte arrays, and reading them back. Fixture files go
 * under the temporary folder inherited from TempFolderTest. The Read helper reopens each result
 * with SharpZipLib, so the assertions check entry names and contents without going through
 * ZipUtil's own reading. Other tests cover passwords, extraction to folders, entries that climb
 * out of the target folder, and listing entries by wildcard pattern.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GarroVik.Tests
{
    public class ZipUtilTests : TempFolderTest
    {

        /// <summary>
        /// Maps each file entry name to its full text and skips directory entries, passing the
        /// password through when one is given. Every entry is read before the using block disposes
        /// the ZipFile. ToDictionary would throw if two entries shared a name.
        /// </summary>
        private static Dictionary<string, string> Read(Stream zip, string password = null)
        {
            using (var zf = new ZipFile(zip) { Password = password })
                return zf.Cast<ZipEntry>().Where(e => e.IsFile).ToDictionary(e => e.Name, e => new StreamReader(zf.GetInputStream(e)).ReadToEnd());
        }

        /// <summary>
        /// Creates a known tree of one-character files, two at the top level and one in a
        /// subfolder, and returns its path so the tests can check extension filtering and
        /// recursion.
        /// </summary>
        private string Sorgente()
        {
            NewFile("src/a.xml", "A");
            NewFile("src/b.pdf", "B");
            NewFile("src/sub/c.xml", "C");
            return Path.Combine(folder, "src");
        }

        [Fact]
        public void AddFolder_FiltersAndPlacesEntries()
        {
            string src = Sorgente();
            var all = new ZipUtil();
            // With no filter, every file is included and names are relative to src, with a forward
            // slash for the subfolder.
            all.AddFolder(src);
            Assert.Equal(new[] { "a.xml", "b.pdf", "sub/c.xml" }, Read(all.SaveMemoryStream()).Keys.OrderBy(k => k));

            var xml = new ZipUtil();
            // The ".XML" filter matches the lowercase files, so the extension test ignores case,
            // and the last argument prefixes every entry with "pdv/".
            xml.AddFolder(src, new List<string> { ".XML" }, false, "pdv");
            Assert.Equal(new[] { "pdv/a.xml", "pdv/sub/c.xml" }, Read(xml.SaveMemoryStream()).Keys.OrderBy(k => k));

            var root = new ZipUtil();
            // Passing true keeps only top-level files, so sub/c.xml is left out.
            root.AddFolder(src, null, true);
            Assert.Equal(new[] { "a.xml", "b.pdf" }, Read(root.SaveMemoryStream()).Keys.OrderBy(k => k));

            var none = new ZipUtil();
            // An empty extension list selects nothing, while null selects everything.
            none.AddFolder(src, new List<string>());
            Assert.Empty(none.Sources);

            // The target archive lies inside the folder being zipped and already exists; the
            // assertion shows it is overwritten and not added as an entry of itself.
            string archivio = NewFile("src/archivio.zip", "precedente");
            var self = new ZipUtil();
            self.AddFolder(src, null, true);
            self.SaveFile(Path.GetRelativePath(Directory.GetCurrentDirectory(), archivio));
            Assert.Equal(new[] { "a.xml", "b.pdf" }, Read(File.OpenRead(archivio)).Keys.OrderBy(k => k));
        }

        [Fact]
        public void AddFile_BuildsArchiveFromPathsStreamsAndXml()
        {
            string a = NewFile("a.txt", "primo");
            string b = NewFile("b.txt", "secondo");
            var zip = new ZipUtil { Level = ZipUtil.MAX_LEVEL_COMPRESSION };
            zip.AddFile(a);
            zip.AddFile(a, "dati/copia.txt");
            zip.AddFile(new MemoryStream(Encoding.UTF8.GetBytes("flusso")), "flusso.txt");
            zip.AddFile(new XDocument(new XElement("Radice", "x")), "indice.xml");
            // Reusing an existing entry name replaces its source, so a.txt now holds the contents
            // of b.
            zip.AddFile(b, "a.txt");
            zip.AddFile(new MemoryStream(Encoding.UTF8.GetBytes("nuovo")), "dati/copia.txt");

            Assert.True(zip.ContainsEntryName("a.txt"));
            Assert.False(zip.ContainsEntryName(""));
            Assert.True(zip.ContainsPathFile(b));
            // Both entries that came from a were replaced by later adds under the same names, so
            // no entry still refers to that path.
            Assert.False(zip.ContainsPathFile(a));
            Assert.Single(zip.FindByEntryName("flusso.txt"));
            // A null path finds nothing instead of throwing.
            Assert.Empty(zip.FindByPathFile(null));

            string path = Path.Combine(folder, "out.zip");
            zip.SaveFile(path);
            Dictionary<string, string> entries = Read(File.OpenRead(path));
            // Six adds give four entries because two names were reused.
            Assert.Equal(4, entries.Count);
            Assert.Equal("secondo", entries["a.txt"]);
            Assert.Equal("nuovo", entries["dati/copia.txt"]);
            Assert.Equal("flusso", entries["flusso.txt"]);
            Assert.Equal("x", XDocument.Parse(entries["indice.xml"]).Root.Value);

            // With IgnoreDuplicatesEntries off, the later source still ends up as the single
            // x.txt, since Read would fail on two entries of that name.
            var doppi = new ZipUtil { IgnoreDuplicatesEntries = false };
            doppi.AddFile(a, "x.txt");
            doppi.AddFile(new MemoryStream(Encoding.UTF8.GetBytes("flusso")), "x.txt");
            Assert.Equal("flusso", Read(doppi.SaveMemoryStream())["x.txt"]);

            var bytes = new ZipUtil();
            bytes.AddFile(a);
            Assert.Equal("primo", Read(new MemoryStream(bytes.SaveByteArray()))["a.txt"]);
        }

        [Fact]
        public void Password_ProtectsTheArchive()
        {
            var zip = new ZipUtil { Password = "segreta" };
            zip.AddFile(NewFile("a.txt", "riservato"));
            byte[] data = zip.SaveByteArray();
            Assert.Equal("riservato", Read(new MemoryStream(data), "segreta")["a.txt"]);
            // The exception type comes from SharpZipLib, so any exception is accepted.
            Assert.ThrowsAny<Exception>(() => Read(new MemoryStream(data)));
            Assert.ThrowsAny<Exception>(() => Read(new MemoryStream(data), "sbagliata"));
        }

        [Fact]
        public void CreateZipFolder_AndUnzipToFolder()
        {
            string zipPath = Path.Combine(folder, "cartella.zip");
            // Level 5, no password and only .xml files, so b.pdf is skipped.
            UtilClient.CreateZipFolder(Sorgente(), zipPath, 5, null, new List<string> { ".xml" });

            string outDir = Path.Combine(folder, "out1");
            Assert.Equal(new List<string> { "a.xml", "sub/c.xml" }, UtilClient.UnzipToFolder(zipPath, outDir));
            Assert.Equal("C", File.ReadAllText(Path.Combine(outDir, "sub", "c.xml")));

            string outBytes = Path.Combine(folder, "out2");
            Assert.Equal(2, UtilClient.UnzipToFolder(File.ReadAllBytes(zipPath), outBytes).Count);
            Assert.Equal(2, new ZipUtil().UnzipToFolder(zipPath, Path.Combine(folder, "out3")).Count);
            Assert.Equal("A", File.ReadAllText(Path.Combine(outBytes, "a.xml")));

            var evil = new ZipUtil();
            // The entry name goes up one level, so extracting it unchecked would write beside the
            // target folder.
            evil.AddFile(new MemoryStream(Encoding.UTF8.GetBytes("x")), "../fuori.txt");
            byte[] evilBytes = evil.SaveByteArray();
            string evilPath = Path.Combine(folder, "evil.zip");
            File.WriteAllBytes(evilPath, evilBytes);
            // Both the byte-array and the path overloads refuse the archive, and the check below
            // confirms nothing was written outside.
            Assert.Throws<InvalidOperationException>(() => UtilClient.UnzipToFolder(evilBytes, Path.Combine(folder, "out4")));
            Assert.Throws<InvalidOperationException>(() => UtilClient.UnzipToFolder(evilPath, Path.Combine(folder, "out5")));
            Assert.False(File.Exists(Path.Combine(folder, "fuori.txt")));
        }

        [Fact]
        public void ReadingEntries_ByNameAndPattern()
        {
            string zipPath = Path.Combine(folder, "a.zip");
            // Level 0, an empty password and no filter, so all three files are stored.
            UtilClient.CreateZipFolder(Sorgente(), zipPath, 0, "");

            Dictionary<string, byte[]> files = new ZipUtil().UnzipToFilesByteArray(zipPath);
            Assert.Equal("C", Encoding.UTF8.GetString(files["sub/c.xml"]));
            Assert.Equal("B", Encoding.UTF8.GetString(ZipUtil.ExtractFileToByteArray(zipPath, "b.pdf")));
            string output = Path.Combine(folder, "c.xml");
            ZipUtil.ExtractFile(zipPath, "sub/c.xml", output);
            Assert.Equal("C", File.ReadAllText(output));
            // A missing entry name raises an exception instead of producing an empty file.
            Assert.ThrowsAny<Exception>(() => ZipUtil.ExtractFile(zipPath, "manca.xml", output));
            Assert.ThrowsAny<Exception>(() => ZipUtil.ExtractFileToByteArray(zipPath, "manca.xml"));

            // "*.XML" matches the lowercase names, and the blank pattern adds nothing.
            List<ZipFileInfo> xml = ZipUtil.ListFilesInZipFolder(zipPath, new List<string> { "*.XML", " " });
            Assert.Equal(new[] { "a.xml", "c.xml" }, xml.Select(f => f.FileName).OrderBy(n => n));
            ZipFileInfo c = xml.Single(f => f.FileName == "c.xml");
            // FolderName is the entry's directory part, EntryName the full path and FileLength the
            // size, which is one byte for "C".
            Assert.Equal(("sub", "sub/c.xml", 1L), (c.FolderName, c.EntryName, c.FileLength));
            // A null pattern list returns every file.
            Assert.Equal(3, ZipUtil.ListFilesInZipFolder(zipPath, null).Count);
        }
    }
}
