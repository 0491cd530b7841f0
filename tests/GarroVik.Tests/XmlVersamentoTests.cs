/*
 * Builds a fully populated IndicePacchettoVersamento with NuovoIndice and checks that Save and
 * Load keep every section. It also checks that older or missing versions can still be read, that
 * saving always writes 1.0.6, and that Load validates against the schema registered for the
 * document's version. Further tests cover how IndexFilePdV turns text into typed values according
 * to its IndexDefPdV, subject validation, and document descriptions. They also cover
 * EsitoVersamento files and their kept copies, ConfigurazioneVersamento mappings and
 * CheckVersamentoResult warnings. Files are written only under the per-test folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using GarroVik.Xml;
using GarroVik.Xml.Versamento;
using Xunit;

namespace GarroVik.Tests
{
    public class XmlVersamentoTests : TempFolderTest
    {

        /// <summary>
        /// A fixed UTC instant reused by the builder and the outcome test, so loaded dates can be
        /// compared exactly.
        /// </summary>
        private static readonly DateTime Data = new DateTime(2024, 3, 5, 10, 20, 30, DateTimeKind.Utc);

        /// <summary>
        /// Fills every section that the round-trip test checks; setting RevisionIdPdV is what makes
        /// IsRevision true after loading.
        /// </summary>
        private static IndicePacchettoVersamento NuovoIndice()
        {
            var indice = new IndicePacchettoVersamento();
            SelfDescriptionPdV sd = indice.SelfDescription;
            sd.Id = "PDV-1";
            sd.IdSetup = "SETUP";
            sd.IdCompany = 7;
            sd.RevisionIdPdV = "PDV-0";
            sd.RevisionSource = CostantiSdC.SourceRevision.RequestProducer;
            // The ampersand in Producer checks that special characters survive saving and loading.
            sd.CreatingApplication = new CreatingApplicationPdV { Name = "App", Version = "2.1", Producer = "Produttore & C.", IpProducer = "127.0.0.1" };
            sd.SoggettoProduttore = new SoggettoProduttorePdV { Denominazione = "Alfa Srl", PartitaIVA = "01234567890", IndirizzoPEC = "alfa@pec.it" };
            sd.RdcMessageGroup.Add(new RdCMessagePdV { Message = "Nota", RecipientMessage = "RdC", Object = new byte[] { 1, 2, 3 }, Date = Data });

            SourceVdAPdV vda = indice.SourceVdA;
            vda.Id = 12;
            vda.Label = "Fatture";
            vda.Description = "Fatture attive";
            // Index numbers 1 and 2 tie these definitions to the file values below and to ?1 and
            // ?2 in the description rule.
            vda.MetaData.Add(new IndexDefPdV { IndexNumber = 1, IndexName = "Numero", Required = true, RegEx = ".*", IndexType = CostantiSdC.IndexTypes.Int32 });
            vda.MetaData.Add(new IndexDefPdV { IndexNumber = 2, IndexName = "Data", IndexType = CostantiSdC.IndexTypes.Date, IndexFormatString = "yyyy-MM-dd" });

            indice.PdDPre.Files.Add(new PdDPreFilePdV { PathFile = "pre/a.pdf", HashType = HashTypes.SHA256, HashValue = "AA" });

            // The space in PathFile and the optional parts (year, change type, detached time
            // stamp) must all survive the round trip.
            var file = new FilePdV
            {
                IdDoc = "DOC-1", IdDocType = 12, PathFile = "doc/fattura 1.pdf", MimeType = "application/pdf",
                HashType = HashTypes.SHA256, HashValue = "BB", ReferenceDocYear = 2024, CheckChange = CostantiSdC.TipoModificaPdV.Rettifica,
                DetachedTimeStamp = new DetachedTimeStampPdV { Marca = "TWFyY2E=", Codifica = CostantiSdC.TimeStampCodifica.Base64, Formato = "TSR" }
            };
            file.IndexList.Add(new IndexFilePdV { IndexNumber = 1, IndexName = "Numero", IndexValue = "42" });
            file.IndexList.Add(new IndexFilePdV { IndexNumber = 2, IndexName = "Data", IndexValue = "2024-03-05" });
            file.TagPIndex.Add(new TagPIndexPdV(TagPIndexPdV.TAG_SEGNATURA, "S-1"));
            indice.Files.Add(file);
            return indice;
        }

        [Fact]
        public void IndicePacchettoVersamento_SaveAndLoadKeepEverySection()
        {
            string path = Path.Combine(folder, "indice.xml");
            // Save always writes version 1.0.6 into the root's version attribute.
            NuovoIndice().Save(path);
            Assert.Equal("1.0.6", XDocument.Load(path).Root.Attribute("version").Value);

            var indice = new IndicePacchettoVersamento();
            indice.Load(path);
            Assert.Equal(new Version(1, 0, 6), indice.VersionePdV);
            Assert.True(indice.IsRevision);
            SelfDescriptionPdV sd = indice.SelfDescription;
            Assert.Equal(("PDV-1", "SETUP", 7), (sd.Id, sd.IdSetup, sd.IdCompany));
            Assert.Equal(CostantiSdC.SourceRevision.RequestProducer, sd.RevisionSource);
            Assert.Equal("Produttore & C.", sd.CreatingApplication.Producer);
            Assert.Equal("alfa@pec.it", sd.SoggettoProduttore.IndirizzoPEC);
            Assert.Equal(new byte[] { 1, 2, 3 }, sd.RdcMessageGroup[0].Object);
            Assert.Equal(Data, sd.RdcMessageGroup[0].Date);
            Assert.Equal(CostantiSdC.IndexTypes.Date, indice.SourceVdA.MetaData[1].IndexType);
            Assert.Equal("yyyy-MM-dd", indice.SourceVdA.MetaData[1].IndexFormatString);
            Assert.Equal("pre/a.pdf", indice.PdDPre.Files[0].PathFile);
            FilePdV file = indice.Files[0];
            // IdDocType is compared as a long, and ReferenceDocYear is nullable, hence .Value.
            Assert.Equal(("doc/fattura 1.pdf", 12L, 2024), (file.PathFile, file.IdDocType, file.ReferenceDocYear.Value));
            Assert.Equal("42", file.GetIndexByName("Numero").IndexValue);
            Assert.Equal(CostantiSdC.TipoModificaPdV.Rettifica, file.CheckChange);
            Assert.Equal(CostantiSdC.TimeStampCodifica.Base64, file.DetachedTimeStamp.Codifica);
            Assert.Equal("S-1", file.TagPIndex[0].Value);

            // Without a version attribute, the document is read as 1.0.0 and not as a revision.
            XDocument doc = XDocument.Load(path);
            doc.Root.Attribute("version").Remove();
            // Each Disable flag skips one section: SourceVdA stays an empty instance with a null
            // Label, PdDPre stays null and Files stays empty.
            var senzaVersione = new IndicePacchettoVersamento { DisableLoadSourceVdA = true, DisableLoadPdDPre = true, DisableLoadFiles = true };
            senzaVersione.Load(doc);
            Assert.Equal(new Version(1, 0, 0), senzaVersione.VersionePdV);
            Assert.False(senzaVersione.IsRevision);
            Assert.Null(senzaVersione.SourceVdA.Label);
            Assert.Null(senzaVersione.PdDPre);
            Assert.Empty(senzaVersione.Files);
            // Skipping only SelfDescription leaves its Id null, while Files still load.
            var soloFile = new IndicePacchettoVersamento { DisableLoadSelfDescription = true };
            soloFile.Load(path);
            Assert.Null(soloFile.SelfDescription.Id);
            Assert.Single(soloFile.Files);
        }

        [Fact]
        public void Indice_OfVersion102_LoadsProducerAndSavesAgain()
        {
            // Save without a path returns the XDocument, which is then rewritten into the 1.0.2
            // layout, with PartitaIVA inside CreatingApplication.
            XDocument doc = NuovoIndice().Save();
            doc.Root.SetAttributeValue("version", "1.0.2");
            doc.Root.Element("SelfDescription").Element("CreatingApplication").Add(new XElement("PartitaIVA", "01234567890"));
            var indice = new IndicePacchettoVersamento();
            // Loading 1.0.2 fills SoggettoProduttore from Producer and from that PartitaIVA;
            // saving again writes 1.0.6.
            indice.Load(doc);
            Assert.Equal("Produttore & C.", indice.SelfDescription.CreatingApplication.Producer);
            Assert.Equal("Produttore & C.", indice.SelfDescription.SoggettoProduttore.Denominazione);
            Assert.Equal("01234567890", indice.SelfDescription.SoggettoProduttore.PartitaIVA);
            Assert.Equal("1.0.6", indice.Save().Root.Attribute("version").Value);
        }

        [Fact]
        public void SelfDescription_SaveRefusesUnspecifiedIdCompany()
        {
            IndicePacchettoVersamento indice = NuovoIndice();
            // An IdCompany of 0 counts as not specified, so Save throws and the message names the
            // field in brackets.
            indice.SelfDescription.IdCompany = 0;
            var ex = Assert.Throws<ConservazioneException>(() => indice.Save());
            Assert.Contains("[IdCompany]", ex.Message);
        }

        [Fact]
        public void Load_ValidatesAgainstTheSchemaOfItsVersion()
        {
            // A permissive schema: a PdV root with any children, which are skipped, and only a
            // string version attribute, so any other attribute is invalid.
            const string xsd = "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:element name='PdV'><xs:complexType>" +
                "<xs:sequence><xs:any processContents='skip' minOccurs='0' maxOccurs='unbounded'/></xs:sequence>" +
                "<xs:attribute name='version' type='xs:string'/></xs:complexType></xs:element></xs:schema>";
            var set = new XmlSchemaSet();
            set.Add("", XmlReader.Create(new StringReader(xsd)));
            // Schemas are matched by document version, and only 1.0.6 is registered.
            var schemas = new List<ValidationSchemaVersion> { new ValidationSchemaVersion { Version = new Version(1, 0, 6), Schema = set } };

            var indice = new IndicePacchettoVersamento();
            Assert.True(indice.Load(NuovoIndice().Save(), schemas));
            Assert.Empty(indice.ErrorsLoad);

            // The extra attribute makes Load return false and fill ErrorsLoad, while
            // SelfDescription still holds the Id from the previous load.
            Assert.False(indice.Load(XDocument.Parse("<PdV version='1.0.6' extra='x'/>"), schemas));
            Assert.NotEmpty(indice.ErrorsLoad);
            Assert.Equal("PDV-1", indice.SelfDescription.Id);

            // A version with no registered schema throws instead of returning false.
            Assert.Throws<ConservazioneException>(() => indice.Load(XDocument.Parse("<PdV version='1.0.5'/>"), schemas));
        }

        /// <summary>
        /// Checks one text against a definition of the given type. When the check fails, it also
        /// requires a message and a GetIndexValue that throws, so the two methods must agree.
        /// Otherwise it returns the typed value as an object.
        /// </summary>
        private static object Valore(CostantiSdC.IndexTypes tipo, string testo, out bool valido, string formato = null)
        {
            var def = new IndexDefPdV { IndexName = "I", IndexType = tipo, IndexFormatString = formato };
            var index = new IndexFilePdV { IndexName = "I", IndexValue = testo };
            valido = index.CheckIndexValue(def, out string message);
            if (!valido)
            {
                Assert.NotEmpty(message);
                Assert.Throws<ConservazioneException>(() => index.GetIndexValue(def));
                return null;
            }
            return index.GetIndexValue(def);
        }

        [Fact]
        public void IndexFilePdV_TypesTheValueByDefinition()
        {
            // Because values come back boxed, Assert.Equal also checks the exact type: int for
            // Int32, long for Int64, double for Double.
            bool ok;
            Assert.Equal(true, Valore(CostantiSdC.IndexTypes.Boolean, "True", out ok));
            Valore(CostantiSdC.IndexTypes.Boolean, "si", out ok); Assert.False(ok);
            // Without a format, Date is read day first with slashes and gives midnight UTC; the
            // same text in ISO order is rejected unless a format is given.
            Assert.Equal(new DateTime(2024, 3, 5, 0, 0, 0, DateTimeKind.Utc), Valore(CostantiSdC.IndexTypes.Date, "05/03/2024", out ok));
            Assert.Equal(new DateTime(2024, 3, 5), Valore(CostantiSdC.IndexTypes.Date, "2024-03-05", out ok, "yyyy-MM-dd"));
            Valore(CostantiSdC.IndexTypes.Date, "2024-03-05", out ok); Assert.False(ok);
            // DateTimeUTC needs a time with dots as separators, and the result, converted to
            // universal time, is 14:30 UTC. A date alone fails.
            var utc = (DateTime)Valore(CostantiSdC.IndexTypes.DateTimeUTC, "05/03/2024 14.30.00", out ok);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0, DateTimeKind.Utc), utc.ToUniversalTime());
            Valore(CostantiSdC.IndexTypes.DateTimeUTC, "05/03/2024", out ok); Assert.False(ok);
            // Double reads a comma as the decimal separator and parentheses as a negative sign,
            // but a dot used as a thousands separator is rejected.
            Assert.Equal(3.5, Valore(CostantiSdC.IndexTypes.Double, "3,5", out ok));
            Assert.Equal(-5.0, Valore(CostantiSdC.IndexTypes.Double, "(5)", out ok));
            Valore(CostantiSdC.IndexTypes.Double, "1.000,5", out ok); Assert.False(ok);
            // Currency normalizes the text: exponent notation becomes "1000", and a comma decimal
            // becomes "1234.50" with both decimals kept.
            Assert.Equal("1000", ((IndexCurrencyValue)Valore(CostantiSdC.IndexTypes.Currency, "1e3", out ok)).Text);
            Assert.Equal("1234.50", ((IndexCurrencyValue)Valore(CostantiSdC.IndexTypes.Currency, "1234,50", out ok)).Text);
            Valore(CostantiSdC.IndexTypes.Currency, "dieci", out ok); Assert.False(ok);
            Assert.Equal(42, Valore(CostantiSdC.IndexTypes.Int32, "42", out ok));
            // 3000000000 exceeds int.MaxValue (2147483647), so Int32 fails while Int64 returns it
            // as a long.
            Valore(CostantiSdC.IndexTypes.Int32, "3000000000", out ok); Assert.False(ok);
            Assert.Equal(3000000000L, Valore(CostantiSdC.IndexTypes.Int64, "3000000000", out ok));
            Valore(CostantiSdC.IndexTypes.Int64, "4x", out ok); Assert.False(ok);
            Assert.Equal("testo", Valore(CostantiSdC.IndexTypes.String, "testo", out ok));
            // Empty text is valid and yields null, while a missing definition makes the check
            // fail.
            Assert.Null(Valore(CostantiSdC.IndexTypes.Int32, "", out ok));
            Assert.True(ok);
            Assert.False(new IndexFilePdV { IndexValue = "1" }.CheckIndexValue(null, out _));
        }

        [Fact]
        public void SoggettoPdV_ChecksItsDataAndGivesTheName()
        {
            // A natural person needs a Codice Fiscale. Once it is set the error is null, and the
            // name is Nome plus Cognome, ignoring Denominazione. A blank Cognome makes
            // ValidaSoggetto throw.
            var fisica = new SoggettoDetentorePdV { PersonaFisica = true, Nome = "Mario", Cognome = "Rossi", Denominazione = "ignorata" };
            Assert.False(fisica.SoggettoValido(out string errore));
            Assert.Contains("[Codice Fiscale]", errore);
            fisica.CodFiscale = "RSSMRA80A01H501U";
            Assert.True(fisica.SoggettoValido(out errore));
            Assert.Null(errore);
            Assert.Equal("Mario Rossi", fisica.GetDenominazione());
            fisica.Cognome = "";
            Assert.Throws<ConservazioneException>(() => fisica.ValidaSoggetto());

            // A ProduttorePdV without PersonaFisica needs a PartitaIVA and returns its
            // Denominazione as its name.
            var giuridica = new ProduttorePdV { Denominazione = "Alfa Srl" };
            Assert.False(giuridica.SoggettoValido(out errore));
            Assert.Contains("[Partita IVA]", errore);
            giuridica.PartitaIVA = "01234567890";
            Assert.True(giuridica.SoggettoValido(out errore));
            Assert.Equal("Alfa Srl", giuridica.GetDenominazione());
            // Save checks the subject too, so an owner with only CodFiscale throws.
            Assert.Throws<ConservazioneException>(() => new SoggettoProprietarioPdV { CodFiscale = "X" }.Save(IndicePacchettoVersamento.PDV_VERSION_1_0_6));
        }

        [Fact]
        public void GetDocumentDescription_UsesDefaultOrCustomRule()
        {
            IndicePacchettoVersamento indice = NuovoIndice();
            FilePdV file = indice.Files[0];
            // Default description: Tipologia from the SourceVdA Label, Anno riferimento from
            // ReferenceDocYear, then each index as "name: value" in definition order. A null year
            // drops its part.
            Assert.Equal("Tipologia: Fatture. Anno riferimento: 2024. Numero: 42. Data: 2024-03-05.", UtilClientDalteDor.GetDocumentDescription(indice, file));
            file.ReferenceDocYear = null;
            Assert.Equal("Tipologia: Fatture. Numero: 42. Data: 2024-03-05.", UtilClientDalteDor.GetDocumentDescription(indice, file));

            file.ReferenceDocYear = 2023;
            // Custom rule: ?T is the Label, ?Y the year, ?1D the name of index 1, and ?1 and ?2
            // the index values.
            indice.SourceVdA.FileDescriptionRule = "?T ?Y - ?1D n. ?1 del ?2";
            Assert.Equal("Fatture 2023 - Numero n. 42 del 2024-03-05", UtilClientDalteDor.GetDocumentDescription(indice, file));
        }

        [Fact]
        public void EsitoVersamento_SavesLoadsAndKeepsEarlierCopies()
        {
            // The error text contains angle brackets to check escaping in the saved XML.
            var esito = new EsitoVersamento
            {
                NomeFile = "pdv.zip", DataVersamento = Data, Id = "E1", IdPdV = "PDV-1", HashIPdV = "AB", FunzioneHashIPdV = HashTypes.SHA256,
                IdSetup = "SETUP", IdCompany = 7, CodFiscale = "CF", PartitaIVA = "PI", IdRdV = "RDV-1", Errori = new List<string> { "Errore <1>" }
            };
            string path = Path.Combine(folder, "esito.xml");
            esito.Save(path);
            var letto = new EsitoVersamento();
            letto.Load(path);
            // EsitoVersamento saves as version 1.0.2.
            Assert.Equal(new Version(1, 0, 2), letto.VersioneEsito);
            Assert.Equal((esito.NomeFile, Data, "PDV-1", "AB", 7, "RDV-1"), (letto.NomeFile, letto.DataVersamento, letto.IdPdV, letto.HashIPdV, letto.IdCompany.Value, letto.IdRdV));
            Assert.Equal(esito.Errori, letto.Errori);

            string cartella = Path.Combine(folder, "esiti");
            string publish = Path.Combine(folder, "pdv.zip");
            // Saving to a folder names the file after the publish file, with an .esito extension.
            string primo = esito.Save(cartella, publish);
            Assert.Equal(Path.Combine(cartella, "pdv.esito"), primo);
            esito.IdPdV = "PDV-2";
            // Each further save keeps the earlier copies: after three saves, pdv_1 holds the
            // first, pdv_2 the second and pdv.esito the latest.
            esito.Save(cartella, publish);
            esito.IdPdV = "PDV-3";
            esito.Save(cartella, publish);
            letto.Load(Path.Combine(cartella, "pdv_1.esito"));
            Assert.Equal("PDV-1", letto.IdPdV);
            letto.Load(Path.Combine(cartella, "pdv_2.esito"));
            Assert.Equal("PDV-2", letto.IdPdV);
            letto.Load(primo);
            Assert.Equal("PDV-3", letto.IdPdV);

            // A null HashIPdV and a removed Id element both load as null, so neither is required.
            esito.HashIPdV = null;
            XDocument senzaId = esito.Save();
            senzaId.Root.Element("Id").Remove();
            letto.Load(senzaId);
            Assert.Equal((null, null), (letto.Id, letto.HashIPdV));
        }

        [Fact]
        public void ConfigurazioneVersamento_SaveAndLoadKeepPublishSettingsAndMappings()
        {
            var config = new ConfigurazioneVersamento
            {
                VersioneConfig = new Version(1, 0, 6),
                SelfDescription = NuovoIndice().SelfDescription,
                PublishConfigPdV = new PublishConfig { UserNameVersatore = "utente<1>", IdSoggettoFirmaDoc = "S1", TipoFirmaFile = CostantiSdC.TipoFirmaFile.PAdES },
                MappingSourceVdA = new List<SourceVdAMapping> { new SourceVdAMapping { IdDocTypeSource = "FT", IdDocTypeDest = 12, TipoFirmaFile = CostantiSdC.TipoFirmaFile.XAdES } },
                SourceVdA = new List<SourceVdAPdVMapping>
                {
                    new SourceVdAPdVMapping
                    {
                        Id = 12, Label = "Fatture", Description = "Fatture attive",
                        MetaData = new List<IndexDefPdVMapping> { new IndexDefPdVMapping { IndexNumber = 1, IndexName = "Numero", RegEx = "", IndexType = CostantiSdC.IndexTypes.Int64, SourceName = "num" } }
                    }
                }
            };
            string path = Path.Combine(folder, "config.xml");
            config.Save(path);
            // Save leaves PublishConfigPdV.TipoFirmaFile unchanged.
            Assert.Equal(CostantiSdC.TipoFirmaFile.PAdES, config.PublishConfigPdV.TipoFirmaFile);

            var letta = new ConfigurazioneVersamento();
            letta.Load(path);
            Assert.Equal(new Version(1, 0, 6), letta.VersioneConfig);
            Assert.Equal("PDV-1", letta.SelfDescription.Id);
            // The angle bracket in UserNameVersatore must survive as text.
            Assert.Equal(("utente<1>", "S1"), (letta.PublishConfigPdV.UserNameVersatore, letta.PublishConfigPdV.IdSoggettoFirmaDoc));
            Assert.Equal(CostantiSdC.TipoFirmaFile.PAdES, letta.PublishConfigPdV.TipoFirmaFile);
            Assert.Equal(12, letta.MappingSourceVdA[0].IdDocTypeDest);
            Assert.Equal(CostantiSdC.TipoFirmaFile.XAdES, letta.MappingSourceVdA[0].TipoFirmaFile);
            Assert.Equal("num", letta.SourceVdA[0].MetaData[0].SourceName);

            // ToSourceVdA builds a plain SourceVdAPdV. IsType checks the exact type, so its
            // metadata are IndexDefPdV and not the mapping subclass.
            SourceVdAPdV vda = letta.SourceVdA[0].ToSourceVdA();
            Assert.Equal((12L, "Fatture"), (vda.Id, vda.Label));
            IndexDefPdV def = Assert.Single(vda.MetaData);
            Assert.IsType<IndexDefPdV>(def);
            Assert.Equal(("Numero", CostantiSdC.IndexTypes.Int64), (def.IndexName, def.IndexType.Value));

            // A second mapping with the same IdDocTypeSource makes Save throw.
            config.MappingSourceVdA.Add(new SourceVdAMapping { IdDocTypeSource = "FT", IdDocTypeDest = 13 });
            Assert.ThrowsAny<Exception>(() => config.Save());
        }

        [Fact]
        public void CheckVersamentoResult_CollectsWarnings()
        {
            // Null and empty ranges add nothing, and HasWarnings becomes true with the first
            // warning.
            var result = new CheckVersamentoResult(null);
            Assert.False(result.HasWarnings);
            result.AddRange(null);
            Assert.False(result.HasWarnings);
            result.Add(new WarningPacchettoVersamento("Indice non valorizzato.") { IdDoc = "D1", PathFile = "a.pdf", IndexName = "Numero" });
            result.AddRange(new[] { new WarningPacchettoVersamento("Altro") });
            Assert.True(result.HasWarnings);
            Assert.Equal(2, result.Warnings.Count);
            // ToString appends each set context field after the message as a label and value,
            // separated by ". "; a warning with no context set prints only its message.
            Assert.Equal("Indice non valorizzato. Id documento: D1. Nome file: a.pdf. Nome indice: Numero", result.Warnings[0].ToString());
            Assert.Equal("Altro", result.Warnings[1].ToString());
        }
    }
}
