/*
 * Exercises the static helpers of UtilClient and UtilClientDalteDor, along with
 * SubstituteIdentifier, FiscalIdValidator, PagingCriteria and the list extensions. Most checks are
 * round trips or boundary inputs such as null, empty, unknown or out-of-order values. Tests that
 * touch the disk write only under the per-test folder inherited from TempFolderTest, so they leave
 * nothing behind. The conversion test first sets the current culture to invariant, because the
 * expected size strings use a dot as the decimal separator.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using GarroVik.Extension;
using Xunit;

namespace GarroVik.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test and disposes it afterwards, so each test starts
    /// with its own empty folder.
    /// </summary>
    public class UtilTests : TempFolderTest
    {
        /// <summary>
        /// Expected SHA-256 digest of the three ASCII bytes of "abc", written as upper-case hex;
        /// the file, stream and byte-array overloads must all return exactly this text.
        /// </summary>
        private const string Abc = "BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD";

        [Fact]
        public void ComputeHash_GivesUpperCaseSha256()
        {
            string path = NewFile("abc.txt", "abc");
            Assert.Equal(Abc, UtilClient.ComputeHash(path, HashTypes.SHA256));
            Assert.Equal(Abc, UtilClient.ComputeHash(new MemoryStream(Encoding.ASCII.GetBytes("abc")), HashTypes.SHA256));
            Assert.Equal(Abc, UtilClient.ComputeHash(Encoding.ASCII.GetBytes("abc"), HashTypes.SHA256));
            // A hash type passed as the name "MD5" yields null rather than a digest or an
            // exception.
            Assert.Null(UtilClient.ComputeHash(Encoding.ASCII.GetBytes("abc"), "MD5"));
        }

        [Fact]
        public void ValidateXmlWithXsd_ListsErrors()
        {
            // Schema body shared by both schema files below: a Doc root that holds one N element
            // of type int. It already carries the closing schema tag, so each file prepends only
            // its own opening tag.
            const string body = "<xs:element name='Doc'><xs:complexType><xs:sequence><xs:element name='N' type='xs:int'/></xs:sequence></xs:complexType></xs:element></xs:schema>";
            string xsd = NewFile("doc.xsd", "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>" + body);
            Assert.True(UtilClient.ValidateXmlWithXsd(XDocument.Parse("<Doc><N>5</N></Doc>"), xsd, out var warnings, out var errors));
            Assert.Empty(errors);
            // A non-integer N is the only fault, so exactly one error is expected; the out
            // variables are reused.
            Assert.False(UtilClient.ValidateXmlWithXsd(XDocument.Parse("<Doc><N>cinque</N></Doc>"), xsd, out warnings, out errors));
            Assert.Single(errors);

            // With a target namespace and qualified element form, both Doc and N must be in urn:t;
            // the default xmlns in the instance puts them there.
            string xsdNs = NewFile("ns.xsd", "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='urn:t' elementFormDefault='qualified'>" + body);
            Assert.True(UtilClient.ValidateXmlWithXsd(XDocument.Parse("<Doc xmlns='urn:t'><N>5</N></Doc>"), xsdNs, "urn:t", out warnings, out errors));
            // The third overload takes a prebuilt schema set; X is not an allowed child of Doc, so
            // validation fails.
            var set = new System.Xml.Schema.XmlSchemaSet();
            set.Add("urn:t", xsdNs);
            Assert.False(UtilClient.ValidateXmlWithXsd(XDocument.Parse("<Doc xmlns='urn:t'><X/></Doc>"), set, out warnings, out errors));
            Assert.NotEmpty(errors);
        }

        [Fact]
        public void WorkingFolders_AreCreatedAndCleaned()
        {
            // GetNewFolderTemp is expected to create a distinct folder directly under this root
            // each time, adding the given suffix after an underscore; an empty root throws.
            string root = Path.Combine(folder, "tmp");
            string a = UtilClient.GetNewFolderTemp(root);
            string b = UtilClient.GetNewFolderTemp(root, "x");
            Assert.NotEqual(a, b);
            Assert.True(Directory.Exists(a) && b.EndsWith("_x") && Path.GetDirectoryName(b) == root);
            Assert.ThrowsAny<Exception>(() => UtilClient.GetNewFolderTemp(""));

            string file = NewFile("tmp/lock.txt", "x");
            // IsFileLocked must report false for a closed file and true while another handle holds
            // it with FileShare.None; the using block releases the handle right after the single
            // assert.
            Assert.False(UtilClient.IsFileLocked(new FileInfo(file)));
            using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.None))
                Assert.True(UtilClient.IsFileLocked(new FileInfo(file)));

            // Recursive deletion must remove a folder that still has nested content, while a
            // missing folder yields false instead of throwing.
            NewFile("tmp/sub/deep/f.txt", "x");
            Assert.True(UtilClient.DeleteFolder(Path.Combine(root, "sub"), true));
            Assert.False(Directory.Exists(Path.Combine(root, "sub")));
            Assert.False(UtilClient.DeleteFolder(Path.Combine(root, "manca"), false));
            // The folder a is still empty here; only the effect on disk is checked, not the return
            // value.
            UtilClient.DeleteFolder(a);
            Assert.False(Directory.Exists(a));

            // Only the file in a is older than the 5-day limit. The test expects the emptied
            // folder a to be removed as well, while folder b and its recent file stay.
            string old = NewFile("old/a/vecchio.txt", "x");
            string recent = NewFile("old/b/nuovo.txt", "x");
            File.SetLastWriteTime(old, DateTime.Now.AddDays(-10));
            UtilClient.DeleteFilesFolderOld(Path.Combine(folder, "old"), 5);
            Assert.False(Directory.Exists(Path.Combine(folder, "old", "a")));
            Assert.True(File.Exists(recent));
        }

        [Fact]
        public void GetFilesFromFolderLevel_FiltersByFolderPatternAndLevel()
        {
            string root = Path.Combine(folder, "r");
            NewFile("r/top.xml", "");
            NewFile("r/doc/a.xml", "");
            NewFile("r/doc/a.pdf", "");
            NewFile("r/x/doc/b.xml", "");
            NewFile("r/x/y/z/c.xml", "");
            // Maps results to root-relative paths with forward slashes and sorts them, so the
            // assertions hold whatever the OS separator and enumeration order.
            Func<IEnumerable<string>, string[]> names = l => l.Select(p => Path.GetRelativePath(root, p).Replace('\\', '/')).OrderBy(n => n).ToArray();
            // With every filter null, every file is returned at any depth, including files
            // directly in root.
            Assert.Equal(new[] { "doc/a.pdf", "doc/a.xml", "top.xml", "x/doc/b.xml", "x/y/z/c.xml" }, names(UtilClient.GetFilesFromFolderLevel(root, null, null, null, null)));
            // The folder filter "DOC" matches folders named doc at any depth regardless of case;
            // *.xml drops the pdf.
            Assert.Equal(new[] { "doc/a.xml", "x/doc/b.xml" }, names(UtilClient.GetFilesFromFolderLevel(root, "DOC", "*.xml", null, null)));
            // The expected results count levels as folders below root, with root as level 0:
            // doc/a.xml is at level 1 and x/doc/b.xml at level 2, while top.xml (level 0) and
            // x/y/z/c.xml (level 3) fall outside the range 1 to 2.
            Assert.Equal(new[] { "doc/a.xml", "x/doc/b.xml" }, names(UtilClient.GetFilesFromFolderLevel(root, null, "*.xml", 1, 2)));
        }

        [Fact]
        public void Conversions_OfSizesPatternsDatesAndIntervals()
        {
            // Makes the expected strings culture-independent, so "1.50" uses a dot; the setting
            // stays in force for the rest of this test.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            // Below 1024 the raw byte count is shown. 1536 / 1024 = 1.5 gives two decimals in KB,
            // while 10 MB is expected with one decimal.
            Assert.Equal("512 bytes", UtilClient.SizeFileToString(512));
            Assert.Equal("1.50 KB", UtilClient.SizeFileToString(1536));
            Assert.Equal("10.0 MB", UtilClient.SizeFileToString(10L * 1024 * 1024));

            // The true argument makes matching ignore case. ? stands for one character and the dot
            // is literal, so "doc1pdf" fails.
            var regex = UtilClient.WildcardToRegexp("doc?.*", true);
            Assert.Matches(regex, "DOC1.pdf");
            Assert.DoesNotMatch(regex, "doc1pdf");
            Assert.Null(UtilClient.WildcardToRegexp(""));
            // By default case matters, so a lower-case pattern does not match "A1"; parentheses in
            // the wildcard are matched literally.
            Assert.DoesNotMatch(UtilClient.WildcardToRegexp("a*"), "A1");
            Assert.Matches(UtilClient.WildcardToRegexp("fattura (1)*"), "fattura (1).pdf");

            var utc = new DateTime(2024, 7, 1, 10, 0, 0, DateTimeKind.Utc);
            // UTC values are written with a Z suffix, while offset values keep their offset.
            Assert.Equal("2024-07-01T10:00:00Z", UtilClient.DateTimeToString(utc));
            Assert.Equal("2024-07-01T10:00:00+02:00", UtilClient.DateTimeToString(new DateTimeOffset(2024, 7, 1, 10, 0, 0, TimeSpan.FromHours(2))));
            // 12:00 at +02:00 is 10:00 UTC, and it is returned with Kind Utc.
            Assert.Equal(utc, UtilClient.StringToUniversalDateTime("2024-07-01T12:00:00+02:00"));
            Assert.Equal(DateTimeKind.Utc, UtilClient.StringToUniversalDateTime("2024-07-01T12:00:00+02:00").Kind);
            Assert.Equal(utc, UtilClient.StringToDateTime("2024-07-01T10:00:00Z").ToUniversalTime());
            // The file-name form is year, month and day digits, an underscore, then hour, minute
            // and second digits, with no separators.
            Assert.Equal("20240701_100000", UtilClient.DateTimeToFileName(utc));
            // 10:00 UTC is expected as 12:00 for the first instant and 11:00 for the second, so
            // the zone conversion applies daylight saving.
            Assert.Equal("01/07/2024 12:00", UtilClient.DateTimeUtcToLocalString(utc, CostantiSdC.TIMEZONE_WEST_EUROPE, "dd/MM/yyyy HH:mm"));
            Assert.Equal("01/01/2024 11:00", UtilClient.DateTimeUtcToLocalString(new DateTimeOffset(2024, 1, 1, 10, 0, 0, TimeSpan.Zero), CostantiSdC.TIMEZONE_WEST_EUROPE, "dd/MM/yyyy HH:mm"));
            // Both ends are included: a start and the day two days later give three dates.
            Assert.Equal(3, UtilClient.GetDatesRange(utc, utc.AddDays(2)).Count());
            // ToList forces enumeration, so the ArgumentException for an end before the start is
            // seen even if the check runs only during iteration.
            Assert.Throws<ArgumentException>(() => UtilClient.GetDatesRange(utc, utc.AddDays(-1)).ToList());

            // Parts are written in d h m s order and zero parts are left out, so five minutes is
            // just "5m".
            Assert.Equal("1d 2h 3m 4s", UtilClient.TimeSpanToString(new TimeSpan(1, 2, 3, 4)));
            Assert.Equal("5m", UtilClient.TimeSpanToString(TimeSpan.FromMinutes(5)));
            // Parts must appear in that order, so hours before days is rejected.
            Assert.True(UtilClient.ValidateStringTimeSpan("1d 2h"));
            Assert.False(UtilClient.ValidateStringTimeSpan("2h 1d"));
            Assert.Equal(new TimeSpan(1, 2, 3, 4), UtilClient.StringToTimeSpan("1d 2h 3m 4s"));
            // A unit may exceed its usual range: 90 seconds need not be written as minutes.
            Assert.Equal(TimeSpan.FromSeconds(90), UtilClient.StringToTimeSpan("90s"));
            // Empty text gives zero, while unparsable text throws unless a fallback is passed.
            Assert.Equal(TimeSpan.Zero, UtilClient.StringToTimeSpan(""));
            Assert.ThrowsAny<Exception>(() => UtilClient.StringToTimeSpan("un'ora"));
            Assert.Equal(TimeSpan.FromHours(1), UtilClient.StringToTimeSpan("un'ora", TimeSpan.FromHours(1)));
        }

        [Fact]
        public void Conversions_OfBoolsBase64ListsAndEnums()
        {
            // Booleans are written in lower case but read regardless of case; unreadable text
            // returns the given default.
            Assert.Equal("true", UtilClient.BoolToString(true));
            Assert.True(UtilClient.StringToBool("True", false));
            Assert.True(UtilClient.StringToBool("forse", true));
            // Two bytes make a full round trip. Null bytes give an empty string, and an empty
            // string gives null.
            Assert.Equal(new byte[] { 1, 2 }, UtilClient.StringBase64ToBytes(UtilClient.BytesToStringBase64(new byte[] { 1, 2 })));
            Assert.Equal(string.Empty, UtilClient.BytesToStringBase64(null));
            Assert.Null(UtilClient.StringBase64ToBytes(""));
            // Lists are joined with a semicolon and no spaces; a null string list gives null.
            Assert.Equal(new List<string> { "a", "b" }, UtilClient.StringParamsToList("a", "b"));
            Assert.Equal("1;2", UtilClient.ListLongToString(new List<long> { 1, 2 }));
            Assert.Equal("a;b", UtilClient.ListStringToString(new List<string> { "a", "b" }));
            Assert.Null(UtilClient.ListStringToString(null));

            // StringToEnum ignores case, but StringToEnumCheck rejects the same lower-case text,
            // so that check is case-sensitive.
            Assert.Equal(CostantiSdC.TipoPdV.RevisioneVersamento, UtilClient.StringToEnum<CostantiSdC.TipoPdV>("revisioneversamento"));
            Assert.False(UtilClient.StringToEnumCheck<CostantiSdC.TipoPdV>("revisioneversamento"));
            // An unknown name returns the given default instead of throwing.
            Assert.Equal(CostantiSdC.TipoPdV.VersamentoDocumenti, UtilClient.StringToEnum("nessuno", CostantiSdC.TipoPdV.VersamentoDocumenti));
            Assert.Equal("Completata", UtilClient.StatoOperazioneToString(CostantiSdC.StatoOperazioni.Completata));
            Assert.Equal(CostantiSdC.StatoOperazioni.Inserita, UtilClient.StringToStatoOperazione("Inserita"));
            Assert.Equal(CostantiSdC.TipoPdV.RiversamentoDaAltroSistema, UtilClient.StringToTipoPdV(UtilClient.TipoPdVToString(CostantiSdC.TipoPdV.RiversamentoDaAltroSistema)));
            Assert.Equal(CostantiSdC.IndexTypes.Currency, UtilClient.StringToIndexType(UtilClient.IndexTypeToString(CostantiSdC.IndexTypes.Currency)));
            // TipoFirmaFile is nullable: null maps to an empty string, and an empty string maps
            // back to null.
            Assert.Equal(string.Empty, UtilClient.TipoFirmaFileToString(null));
            Assert.Null(UtilClient.StringToTipoFirmaFile(""));
            Assert.Equal(CostantiSdC.TipoFirmaFile.XAdES, UtilClient.StringToTipoFirmaFile(UtilClient.TipoFirmaFileToString(CostantiSdC.TipoFirmaFile.XAdES)));
        }

        [Fact]
        public void PartiesAndRoles()
        {
            // The country code is upper-cased and joined to the number with a colon. With no
            // country only the number is returned, and an empty number gives empty text even when
            // a country is given.
            Assert.Equal("IT:01234567890", UtilClient.GetPartitaIVA("it", "01234567890"));
            Assert.Equal("01234567890", UtilClient.GetPartitaIVA(null, "01234567890"));
            Assert.Equal(string.Empty, UtilClient.GetPartitaIVA("IT", ""));
            // Splitting trims the space after the colon, and text without a colon yields an empty
            // country.
            UtilClient.GetPartitaIVA("IT: 0123", out string paese, out string partIVA);
            Assert.Equal(("IT", "0123"), (paese, partIVA));
            UtilClient.GetPartitaIVA("0123", out paese, out partIVA);
            Assert.Equal(("", "0123"), (paese, partIVA));

            // The role dictionary is expected to come out already ordered by key and to hold seven
            // roles; the priorities, read in dictionary order, must ascend.
            Dictionary<string, string> ruoli = UtilClient.GetRuoliSoggetti();
            Assert.Equal(ruoli.Keys.OrderBy(k => k).ToList(), ruoli.Keys.ToList());
            Assert.Equal(7, ruoli.Count);
            List<int> priorita = UtilClient.GetPrioritaRuoliSoggetti().Values.ToList();
            Assert.Equal(priorita.OrderBy(p => p).ToList(), priorita);
            Assert.Equal("Pubblico Ufficiale", UtilClient.GetDescrizioneRuoloSoggetto(CostantiSdC.ROLE_PUBBLICO_UFFICIALE));
            Assert.Equal(string.Empty, UtilClient.GetDescrizioneRuoloSoggetto(null));
            // Null gives an empty description, while an unknown role throws
            // ConservazioneException.
            Assert.Throws<ConservazioneException>(() => UtilClient.GetDescrizioneRuoloSoggetto("Sconosciuto"));

            // Leading zeros are allowed, but an id made only of zeros, or null, counts as not
            // specified.
            Assert.True(UtilClient.CheckIdSpecified("00120"));
            Assert.False(UtilClient.CheckIdSpecified("0000"));
            Assert.False(UtilClient.CheckIdSpecified(null));
            // Metadata names that contain a dot or consist only of blanks are rejected.
            Assert.True(UtilClient.IsValidMetaDataName("Numero"));
            Assert.False(UtilClient.IsValidMetaDataName("a.b"));
            Assert.False(UtilClient.IsValidMetaDataName(" "));
        }

        [Fact]
        public void Streams_AreCopied()
        {
            // 20000 bytes whose values wrap every 256, so any dropped or reordered chunk changes
            // the content.
            byte[] data = Enumerable.Range(0, 20000).Select(i => (byte)i).ToArray();
            var output = new MemoryStream();
            UtilClient.CopyStream(new MemoryStream(data), output);
            Assert.Equal(data, output.ToArray());
            // CopyStreamToBytes takes the expected length, and a null stream gives null.
            Assert.Equal(data, UtilClient.CopyStreamToBytes(new MemoryStream(data), data.Length));
            Assert.Null(UtilClient.CopyStreamToBytes(null, 0));
            Assert.Equal(data, UtilClient.StreamToByteArray(new MemoryStream(data)));
            var read = new MemoryStream(data);
            var write = new MemoryStream();
            // ReadWriteStream is expected to close both streams after copying, which makes CanRead
            // and CanWrite false on a MemoryStream.
            UtilClient.ReadWriteStream(read, write);
            Assert.Equal(data, write.ToArray());
            Assert.False(read.CanRead || write.CanWrite);
        }

        [Fact]
        public void FileTypes_StripWrappersAndAllowPageCount()
        {
            // The lookup tables map an extension to its allowed MIME types; .tsd is among the
            // reserved wrapper extensions.
            Assert.Contains("application/pdf", UtilClientDalteDor.GetAllowedExtension()[".pdf"]);
            Assert.Contains("application/zip", UtilClientDalteDor.GetInternalExtension()[".zip"]);
            Assert.Contains(".tsd", UtilClientDalteDor.GetDefaultReservedExtension());
            // Reserved wrappers such as .tsd and .p7m are removed from the end and the result is
            // lower-cased; .p7m alone is kept when nothing lies beneath it.
            Assert.Equal(".pdf", UtilClientDalteDor.GetFileExtension("atto.PDF.p7m.tsd"));
            Assert.Equal(".p7m", UtilClientDalteDor.GetFileExtension("firma.p7m"));
            // A caller-supplied list takes the place of the reserved extensions. "SIG" in upper
            // case still strips ".sig", and the empty entry causes no failure.
            Assert.Equal(".xml", UtilClientDalteDor.GetFileExtension("a.xml.sig", new List<string> { "SIG", "" }));
            // A name without an extension gives an empty string, and an empty name gives null.
            Assert.Equal(string.Empty, UtilClientDalteDor.GetFileExtension("senza"));
            Assert.Null(UtilClientDalteDor.GetFileExtension(""));
            // Page counting looks at the extension beneath the wrappers: TIF counts, txt does not,
            // and an empty name is refused.
            Assert.True(UtilClientDalteDor.CanCountPageDoc("scan.TIF.p7m", null));
            Assert.False(UtilClientDalteDor.CanCountPageDoc("nota.txt.p7m", null));
            Assert.False(UtilClientDalteDor.CanCountPageDoc("", null));
        }

        [Fact]
        public void SubstituteIdentifier_ReplacesLongestIdentifier()
        {
            // "?1" is a prefix of "?1D", which exposes the longest-match rule, and "?T" maps to an
            // empty value.
            var values = new Dictionary<string, string> { { "?1", "uno" }, { "?1D", "Nome" }, { "?T", "" } };
            // The true argument makes identifiers case-sensitive, which is why "?t" stays in the
            // result; tracking records each replacement.
            var si = new SubstituteIdentifier(values, true) { TrackSubstitutionPerformed = true };
            SubstituteIdentifier.SubstituteResult result = si.SubstituteIdentifiers("?1D=?1?T; ?t");
            Assert.Equal("Nome=uno; ?t", result.SubstitutedValue);
            // Replacements are recorded in order of appearance, and "?1D" is replaced whole rather
            // than as "?1" followed by a literal D.
            Assert.Equal(new[] { "?1D", "?1", "?T" }, result.SubstitutionPerformed.Select(d => d.Identif));
            // Without tracking, the list is empty rather than null.
            Assert.Empty(new SubstituteIdentifier(values, true).SubstituteIdentifiers("?1").SubstitutionPerformed);

            // When case is ignored, "?1d" and "?t" are replaced too, and both "?T" and "?t" become
            // empty.
            Assert.Equal("Nome=uno; ", new SubstituteIdentifier(values, false).SubstituteIdentifiers("?1d=?1?t; ?T").SubstitutedValue);
            Assert.Null(new SubstituteIdentifier().SubstituteIdentifiers(null).SubstitutedValue);
            // Keys that differ only by case work when case counts, but clash and throw when case
            // is ignored.
            var clash = new Dictionary<string, string> { { "Id", "a" }, { "ID", "b" } };
            Assert.Equal("ab", new SubstituteIdentifier(clash, true).SubstituteIdentifiers("IdID").SubstitutedValue);
            Assert.ThrowsAny<Exception>(() => new SubstituteIdentifier(clash, false).SubstituteIdentifiers("Id"));

            // Replaces 2 characters starting at index 1: "a" + "XY" + "d".
            Assert.Equal("aXYd", SubstituteIdentifier.SubstituteIdentifierValue("abcd", "XY", 1, 2));
        }

        [Fact]
        public void FiscalIdValidator_BuildsAndValidatesIds()
        {
            var v = new FiscalIdValidator();
            // Without a country prefix IT is used, and with "DE:" the country is taken from the
            // text. Tax ids, VAT numbers and legal-person codes each have their own prefix layout.
            Assert.Equal("TINIT-RSSMRA80A01H501U", v.CreateTaxIdentificationNumber("RSSMRA80A01H501U"));
            Assert.Equal("VATDE-123456789", v.CreateVATNumber("DE:123456789"));
            Assert.Equal("CF:IT-01234567890", v.CreateCFLegalPerson("IT:01234567890"));
            Assert.True(v.CreateValidVATNumber("IT:01234567890", out string vat));
            Assert.Equal("VATIT-01234567890", vat);
            Assert.True(v.CreateValidTaxIdentificationNumber("FR:AB12", out string tin));
            Assert.Equal("TINFR-AB12", tin);
            Assert.True(v.CreateValidCFLegalPerson("01234567890", out string cf));
            Assert.Equal("CF:IT-01234567890", cf);
            // A lower-case country, a hyphen in the number, or a country with no number are all
            // rejected, and on failure the out value is null.
            Assert.False(v.CreateValidVATNumber("it:0123", out vat));
            Assert.Null(vat);
            Assert.False(v.CreateValidTaxIdentificationNumber("IT:01-23", out tin));
            Assert.False(v.CreateValidCFLegalPerson("IT:", out cf));
            Assert.True(v.ValidateFiscalId("PASIT-YA1234567"));
            Assert.False(v.ValidateFiscalId("XYZIT-1"));
        }

        [Fact]
        public void PagingCriteria_SortsAndSkips()
        {
            // Pages are counted from 1: skip = (3 - 1) * 20 = 40.
            var paging = new PagingCriteria { PageCurrent = 3, PageSize = 20 };
            Assert.False(paging.HasSorting);
            Assert.Equal(40, paging.GetSkipValue());
            // Adding a field that is already present changes its direction in place instead of
            // appending, so Data stays first and becomes descending.
            paging.AddSorting("Data", true);
            paging.AddSorting("Nome", true);
            paging.AddSorting("Data", false);
            Assert.True(paging.HasSorting);
            Assert.Equal(new[] { "Data", "Nome" }, paging.Sorting.Select(s => s.FieldName));
            Assert.False(paging.Sorting[0].Ascending);
            // A blank field name throws.
            Assert.Throws<ConservazioneException>(() => paging.AddSorting(" ", true));
            // Page 0 gives a skip of 0, not a negative value.
            Assert.Equal(0, new PagingCriteria { PageCurrent = 0, PageSize = 20 }.GetSkipValue());
            // Even with Sorting set to null, HasSorting is false and AddSorting starts a new list.
            var ricevuto = new PagingCriteria { Sorting = null };
            Assert.False(ricevuto.HasSorting);
            ricevuto.AddSorting("Data", true);
            Assert.Equal("Data", ricevuto.Sorting.Single().FieldName);
        }

        [Fact]
        public void ListExtension_ConcatenatesValues()
        {
            // The default separator is ", " and keeps duplicates, while the distinct variant keeps
            // first occurrences in their order. Empty input gives an empty string.
            Assert.Equal("1, 2, 1", new[] { 1, 2, 1 }.ConcatenateValues());
            Assert.Equal("1;2", new[] { 1, 2, 1 }.ConcatenateDistinctValues(";"));
            Assert.Equal(string.Empty, new List<string>().ConcatenateValues());
            Assert.Equal(string.Empty, new List<string>().ConcatenateDistinctValues());
        }
    }
}
