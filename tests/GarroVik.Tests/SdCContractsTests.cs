/*
 * Covers the contract and support types of the document service. The request CSV is written and
 * read back for every template type, and bad rows are refused with their row number. Requests and
 * report parameters are converted to service contracts, parameter objects must produce their
 * summary texts, and data contracts must serialize to XML and back unchanged. Further tests cover
 * the comparers, error and warning flags, option save and load, and the Using extension that
 * closes or aborts a WCF client depending on how the call ended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Linq;
using GarroVik.CMIS.Produce;
using GarroVik.DalteDor;
using GarroVik.Extension;
using GarroVik.SdCInput;
using Xunit;
using static GarroVik.SdCInput.RequestPdDFromCsvManager;

namespace GarroVik.Tests
{
    public class SdCContractsTests : TempFolderTest
    {
        /// <summary>
        /// ErrorRequest is set only when the request has an id, so templates without ids also carry
        /// no error text.
        /// </summary>
        private static RequestPdDFromCsv Richiesta(string id)
        {
            return new RequestPdDFromCsv
            {
                IdRequest = id, IdSetup = "SETUP", IdCompany = 7, IdDocType = 12, DocType = "Fatture", Email = "a@b.it", Year = 2023,
                GroupByMode = "GroupByTipologia", NumMaxPdVRequest = 5, NumMaxDocRequest = 100, ErrorRequest = id == null ? null : "errore"
            };
        }

        /// <summary>
        /// Flattens every field compared in the round trip into one string; string.Join writes null
        /// as empty, so a null field and an empty field compare equal.
        /// </summary>
        private static string Csv(RequestPdDFromCsv r)
        {
            return string.Join("|", r.IdRequest, r.IdSetup, r.IdCompany, r.IdDocType, r.DocType, r.Email, r.Year, r.GroupByMode, r.NumMaxPdVRequest, r.NumMaxDocRequest, r.NumMaxPdVTotal, r.ErrorRequest);
        }

        [Fact]
        public void RequestCsv_WriteThenReadGivesTheSameRequests()
        {
            var manager = new RequestPdDFromCsvManager();
            string path = Path.Combine(folder, "richieste.csv");
            // Every TypePdDCSV value is tested, so a template type added later is covered without
            // any change here.
            foreach (TypePdDCSV type in Enum.GetValues(typeof(TypePdDCSV)))
            {
                // Only TemplateIdRequest rows get ids; the second row then differs from the first
                // in mode and year, so the values of each row are checked, not only the first.
                var requests = new List<RequestPdDFromCsv> { Richiesta(type == TypePdDCSV.TemplateIdRequest ? "R1" : null), Richiesta(type == TypePdDCSV.TemplateIdRequest ? "R2" : null) };
                requests[1].GroupByMode = "GroupByAnnoTipologia";
                requests[1].Year = null;
                if (type == TypePdDCSV.TemplateClienti)
                    requests.ForEach(r => { r.IdDocType = null; r.DocType = null; });
                manager.Write(type, path, requests);
                Assert.Equal(requests.Select(Csv), manager.Read(type, path).Select(Csv));
            }
            // The Template header uses ';' and marks optional columns with "(opt)".
            Assert.Equal("IdSetup;IdCompany;IdDocType;DocType(opt);Email;Year;GroupByMode;NumMaxPdVRequest(opt);NumMaxDocRequest(opt);NumMaxPdVTotal(opt)", WriteHeader(manager, TypePdDCSV.Template));
            Assert.StartsWith("IdRequest;", WriteHeader(manager, TypePdDCSV.TemplateIdRequest));
            Assert.DoesNotContain("IdDocType", WriteHeader(manager, TypePdDCSV.TemplateClienti));
        }

        private string WriteHeader(RequestPdDFromCsvManager manager, TypePdDCSV type)
        {
            string path = Path.Combine(folder, "header.csv");
            // A null list still writes the header line, which WriteHeader then reads back.
            manager.Write(type, path, null);
            return File.ReadLines(path).First();
        }

        [Fact]
        public void RequestCsv_RefusesBadRows()
        {
            var manager = new RequestPdDFromCsvManager();
            const string header = "IdSetup;IdCompany;Email;Year;GroupByMode\n";
            // The rows fail in turn on a non-numeric company, company 0, the unknown mode "z", and
            // four fields where five are expected.
            foreach (string row in new[] { "S;x;a@b.it;2023;t", "S;0;a@b.it;2023;t", "S;1;a@b.it;2023;z", "S;1;a@b.it;2023" })
            {
                string path = Path.Combine(folder, "bad.csv");
                // The first data row, with empty Year and GroupByMode, is accepted; each bad row
                // comes second, so the error must name row 2.
                File.WriteAllText(path, header + "S;1;a@b.it;;\n" + row + "\n");
                var ex = Assert.ThrowsAny<Exception>(() => manager.Read(TypePdDCSV.TemplateClienti, path));
                Assert.Contains("Riga n.: 2", ex.Message);
            }
        }

        [Fact]
        public void RequestPdDFromCsv_GroupByModeAndContract()
        {
            RequestPdDFromCsv request = Richiesta("R1");
            // GroupByTipologia maps to "t" and GroupByAnnoTipologia to "at".
            Assert.Equal("t", request.GetStringGroupByMode());
            request.GroupByMode = "GroupByAnnoTipologia";
            Assert.Equal("at", request.GetStringGroupByMode());
            request.NumDaysLinkAvailable = 3;
            request.NumMaxPdVTotal = 9;
            request.Description = "Richiesta";
            request.ListIdDoc = new List<DocTipologiaDalteDor> { new DocTipologiaDalteDor { IdTipologia = 12, IdDocOriginale = "D1" } };
            request.ListIdPdV = new List<string> { "P1" };

            RequestMassivePdDParam contract = request.ToContractRequest();
            Assert.IsType<RequestMassivePdDParam>(contract);
            // The contract keeps the full GroupByMode name, not the short code, and carries the
            // numeric limits as nullable values.
            Assert.Equal((12L, 2023, "GroupByAnnoTipologia", 5, 100, 9, 3, "a@b.it"),
                (contract.IdDocType.Value, contract.Year.Value, contract.GroupByMode, contract.NumMaxPdVRequest.Value, contract.NumMaxDocRequest.Value, contract.NumMaxPdVTotal.Value, contract.NumDaysLinkAvailable.Value, contract.Email));
            Assert.Equal(("Richiesta", "D1", "P1"), (contract.Description, contract.ListIdDoc.Single().IdDocOriginale, contract.ListIdPdV.Single()));
        }

        [Fact]
        public void ReportOperationParam_GivesAOneDayUtcWindow()
        {
            // The report date is 18:30 local time on 10 March.
            var param = new ReportOperationParam { DataReport = new DateTime(2015, 3, 10, 18, 30, 0, DateTimeKind.Local), AnnoRiferimentoDoc = 2014 };
            ReportPdVRequestParam pdv = param.ToReportPdVRequest();
            // The window is the whole calendar day of DataReport, labelled UTC without converting
            // the time: 10 March 00:00 up to 11 March 00:00.
            Assert.Equal(new DateTime(2015, 3, 10, 0, 0, 0, DateTimeKind.Utc), pdv.DataInizio);
            // Assert.Equal on DateTime ignores Kind, so the Kind is checked on its own.
            Assert.Equal(DateTimeKind.Utc, pdv.DataInizio.Value.Kind);
            Assert.Equal(new DateTime(2015, 3, 11, 0, 0, 0, DateTimeKind.Utc), pdv.DataFine);
            Assert.Null(pdv.IdTipologia);
            Assert.Equal(2014, pdv.AnnoRiferimentoDoc);

            // An unset IdTipologia gives null; once set, both conversions turn it into a list with
            // that one id.
            param.IdTipologia = 12;
            ReportPdARequestParam pda = param.ToReportPdARequest();
            Assert.Equal(pdv.DataInizio, pda.DataInizio);
            Assert.Equal(pdv.DataFine, pda.DataFine);
            Assert.Equal(new List<long> { 12 }, pda.IdTipologia);
            Assert.Equal(new List<long> { 12 }, param.ToReportPdVRequest().IdTipologia);
        }

        [Fact]
        public void ParameterSummaries_NameWhatIsSet()
        {
            var utc = new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc);
            // A year of -1 gives "Non disponibile", a null type gives "Tutte le tipologie", and
            // the IdUtente made only of whitespace does not appear at all.
            Assert.Equal("Id tipologia: Tutte le tipologie. Anno: Non disponibile. Annullato: False. RevisionSource: RequestProducer.",
                new FilterPdVParam { AnnoRiferimentoDoc = -1, Annullato = false, RevisionSource = CostantiSdC.SourceRevision.RequestProducer, IdUtente = " " }.ToString());
            Assert.Equal("Tutte le revisioni: True.", new FilterDocParam { AllRevision = true }.ToString());
            // The two identical companies appear once, and TrimEnd lets the text end with or
            // without a final period.
            Assert.Equal("Id Endpoint: E1. Lista aziende: Id setup: S. Id azienda: 1",
                new RequestSetWebhookEndpointParam { EndpointId = "E1", Companies = new List<IdAziendaDalteDor> { new IdAziendaDalteDor("S", 1), new IdAziendaDalteDor("S", 1) } }.ToString().TrimEnd('.'));
            // With no Year set, the text says "TUTTI gli anni".
            Assert.Equal("Id tipologia: 12. Anno rif. documento: TUTTI gli anni. Modalità: t. Numero pacchetti per PdD: 5. E-mail: a@b.it.",
                new RequestMassivePdDParam { IdDocType = 12, GroupByMode = "t", NumMaxPdVRequest = 5, Email = "a@b.it" }.ToString());
            // A UTC date is written in ISO form with Z, and the repeated id 1 appears once, giving
            // "1,2".
            Assert.Equal("Data inizio: 2024-01-02T03:04:05Z. Id tipologie Cons. Sost.: 1,2.", new FilterPdAParam { DataInizio = utc, IdTipologia = new List<long> { 1, 2, 1 } }.ToString());
            Assert.Equal("Id pacchetti di Versamento: P1. Id documento: D1 (Id tipologia: 3).", new FilterPdDParam { IdPdV = new List<string> { "P1" }, IdDoc = new DocTipologiaDalteDor(3, "D1") }.ToString());
            // The repeated P1 appears once.
            Assert.Equal("Elenco Id PdV: P1,P2. Documenti: Id tipologia: 3. Id doc.: D1.", new RequestPdDParam { ListIdPdV = new List<string> { "P1", "P2", "P1" }, ListIdDoc = new List<DocTipologiaDalteDor> { new DocTipologiaDalteDor(3, "D1") } }.ToString());
            Assert.Equal("Show IdPdV: True. Show IdRdV: False. Show IdPdA: False. E-mail: a@b.it. Tutte le revisioni: False.", new ExportSearchDocParam { ShowIdPdV = true, Email = "a@b.it" }.ToString());
            Assert.Equal("Data report: 2024-01-02T03:04:05Z. Id tipologia: 4. Sovrascrive dimensione pagina a 64 KB.", new ReportOperationParam { DataReport = utc, IdTipologia = 4, ForcePageSizeDocKB = true, PageSizeDocKB = 64 }.ToString());
            // Here the ids are joined with ", ", while other summaries use ",".
            Assert.Equal("Mese: 2. Id tipologie: 1, 2. Anno documento: 2020.", new ReportPdVRequestParam { Mese = 2, IdTipologia = new List<long> { 1, 2 }, AnnoRiferimentoDoc = 2020 }.ToString());
            Assert.Equal("Anno: 2024. Id tipologie Cons. Sost.: 1,2.", new ReportPdARequestParam { Anno = 2024, IdTipologia = new List<long> { 1, 2 } }.ToString());
            // With nothing set, the summary is empty, not a run of empty labels.
            Assert.Equal(string.Empty, new ReportPdARequestParam().ToString());
        }

        /// <summary>
        /// Serializes, reads back and serializes again, then compares the XML text, so any member
        /// lost on the way back shows up as a difference.
        /// </summary>
        private static void AssertRoundTrip<T>(T value)
        {
            XElement xml = DataContractXml.Serialize(value);
            Assert.Equal(xml.ToString(), DataContractXml.Serialize(DataContractXml.Deserialize<T>(xml)).ToString());
        }

        [Fact]
        public void DataContracts_TravelAndComeBackEqual()
        {
            var data = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            AssertRoundTrip(new AziendaSdC { Id = "A1", IdSetup = "S", IdAzienda = 7, RagioneSociale = "Alfa", PageSizeDocKB = 64, RdVDataInizioGeneraz = data });
            AssertRoundTrip(new LavoroSdC { Id = "L1", IdTipologie = new List<long> { 1, 2 }, Soggetti = new List<SoggettoLavoroDalteDor> { new SoggettoLavoroDalteDor { IdSoggetto = "S1", Mansione = "RdC" } } });
            AssertRoundTrip(new TipologiaSdC
            {
                IdSetup = "S", IdTipologia = 3, Descrizione = "Fatture", TagsPIndex = new List<TagPIndexDalteDor> { new TagPIndexDalteDor { Name = "SEGNATURA", Value = "1" } },
                MassimarioScarto = new TipologiaMassimarioScartoDalteDor { NomeIndice = "Data", ValoriIndice = new List<string> { "x" }, Operatore = CostantiSdC.ComparisonOperator.MinoreDi }
            });
            var utente = new UtenteSdC { Id = "U1", UserName = "mario", Permessi = new List<UtentePermessoDalteDor> { new UtentePermessoDalteDor("S", 7) { IdSoggetto = "S1", RuoloSoggetto = "RdC" } }, IdSoggetto = "S1" };
            AssertRoundTrip(utente);
            // The inner IdSoggetto is set after the constructor call, and this checks that such a
            // value survives the round trip too.
            Assert.Equal("S1", DataContractXml.Deserialize<UtenteSdC>(DataContractXml.Serialize(utente)).Permessi[0].IdSoggetto);
            AssertRoundTrip(new PdVDalteDor { Id = "P1", AnnoRiferimentoDoc = 2024, AntivirusCheck = new AntivirusCheckSdC { Esito = "OK", Data = data } });
            AssertRoundTrip(new PdVPdDPreDalteDor { PathFile = "a.pdf", AntivirusChecks = new List<DocAntivirusCheckSdC> { new DocAntivirusCheckSdC { Esito = "OK", NomeVirus = "N.A.", IdTipologia = 3 } } });
            AssertRoundTrip(new LogSdC { Id = "G1", DataLog = data, IdDocOriginale = new List<DocTipologiaDalteDor> { new DocTipologiaDalteDor(3, "D1") } });
            AssertRoundTrip(new OpzioniDalteDor { Firma_TipoFirma = CostantiSdC.TipoFirmaFile.PAdES, Firma_IdSoggettoFirmatario = "S1" });
            // The Parameters dictionary holds an object value, here a boxed int, which must come
            // back with the same XML.
            AssertRoundTrip(new QueueOpDalteDor { Id = "Q1", OpErrors = new List<string> { "e" }, Parameters = new Dictionary<string, object> { { "n", 1 } } });

            XNamespace core = "http://docs.oasis-open.org/ns/cmis/core/200908/";
            XNamespace messaging = "http://docs.oasis-open.org/ns/cmis/messaging/200908/";
            XElement entry = DataContractXml.Serialize(new RepositoryEntry { Id = "R1", Name = "Archivio" });
            // The repository name belongs to the messaging namespace, while the content stream
            // elements below belong to the core namespace.
            Assert.Equal("Archivio", entry.Element(messaging + "repositoryName").Value);
            XElement content = DataContractXml.Serialize(new ContentStream { Id = "C1", Filename = "a.zip", Length = 3, MimeType = "application/zip", Stream = new byte[] { 1, 2, 3 } });
            // The names are sorted so that element order does not matter; Id is not among them, so
            // it is not serialized.
            Assert.Equal(new[] { "filename", "length", "mimeType", "stream" }, content.Elements().Select(e => e.Name.LocalName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.All(content.Elements(), e => Assert.Equal(core, e.Name.Namespace));
            // Since Id is not written, it comes back null.
            Assert.Null(DataContractXml.Deserialize<ContentStream>(content).Id);
            // The bytes 1, 2 and 3 are written as base64, which gives "AQID".
            Assert.Equal("AQID", content.Element(core + "stream").Value);
        }

        [Fact]
        public void ContractLogic_ChecksComparersAndSummaries()
        {
            // A check with null lists and one with an empty error list both report no errors.
            Assert.False(new RepositoryCheckDalteDor().HasErrors);
            var check = new RepositoryCheckDalteDor { CheckErrors = new List<string>(), CheckWarnings = new List<string> { "w" } };
            Assert.False(check.HasErrors);
            Assert.True(check.HasWarnings);
            var op = new QueueOpDalteDor { OpErrors = new List<string> { "e" } };
            Assert.True(op.HasErrors);
            Assert.False(op.HasWarnings);

            var aziende = new IdAziendaDalteDorComparer();
            Assert.True(aziende.Equals(new IdAziendaDalteDor("S", 1), new IdAziendaDalteDor("S", 1)));
            Assert.False(aziende.Equals(new IdAziendaDalteDor("S", 1), new IdAziendaDalteDor("S", 2)));
            Assert.False(aziende.Equals(null, new IdAziendaDalteDor("S", 1)));
            Assert.Single(new[] { new IdAziendaDalteDor("S", 1), new IdAziendaDalteDor("S", 1) }.Distinct(aziende));
            var tipologie = new IdTipologiaSdCComparer();
            // Equal ids collapse under Distinct, so the three ids give two.
            Assert.Equal(2, new[] { new IdTipologiaSdC("S", 1, 3), new IdTipologiaSdC("S", 1, 3), new IdTipologiaSdC("S", 1, 4) }.Distinct(tipologie).Count());
            Assert.True(tipologie.Equals(null, null));
            Assert.False(tipologie.Equals(new IdTipologiaSdC("S", 1, 3), null));

            Assert.Equal("Id tipologia: 3. Id doc.: D1", new DocTipologiaDalteDor(3, "D1").ToString());
            Assert.Equal("Id tipologia: 3. Id doc.: D1. Id PdV: P1", new DocTipologiaPdVDalteDor(3, "D1", "P1").ToString());
            Assert.Equal("(Id setup: S. Id azienda: 7)", new UtentePermessoDalteDor("S", 7).ToString());
            var data = new DateTime(2024, 5, 6);
            // The date is written with the current culture's default format, so the expected text
            // is built the same way.
            Assert.Equal(string.Format("{0}: OK", data), new AntivirusCheckSdC { Data = data, Esito = "OK" }.ToString());
            var doc = new DocAntivirusCheckSdC { TipoFile = "Principale", PathFile = "a.pdf", IdDocOriginale = "D1", IdTipologia = 3, Esito = "OK", NomeVirus = "N.A." };
            Assert.Equal("Principale: a.pdf (Id doc.: D1. Id tipologia: 3) : OK - N.A.", doc.ToString());
            string pre = new PdVPdDPreDalteDor { PathFile = "a.pdf", Hash = "AB", AntivirusChecks = new List<DocAntivirusCheckSdC> { doc } }.ToString();
            Assert.Contains("PathFile = a.pdf", pre);
            Assert.Contains("Infetto = False", pre);
            // The antivirus block lists each check on its own line, and a pre-object with no
            // checks has no block at all.
            Assert.Contains("-- CONTROLLI ANTIVIRUS - INIZIO --" + Environment.NewLine + doc + Environment.NewLine, pre);
            Assert.DoesNotContain("CONTROLLI", new PdVPdDPreDalteDor().ToString());

            Assert.Equal("RSSMRA", new SoggettoDalteDor { CodiceFiscale = "RSSMRA" }.GetCodFiscale());
            // The country code is uppercased and joined with ':', so "it" and "0123" give
            // "IT:0123".
            Assert.Equal("IT:0123", new SoggettoDalteDor { PartitaIVA = "0123", PartitaIVA_CodPaese = "it" }.GetPartitaIVA());
            Assert.Equal("RSSMRA", new UtenteSdC { CodiceFiscale = "RSSMRA" }.GetCodFiscale());
            Assert.Equal("0123", new UtenteSdC { PartitaIVA = "0123" }.GetPartitaIVA());

            var opzioni = new OpzioniDalteDor { Firma_OggettiProduttore = true, Firma_IdSoggettoFirmatario = "S1", Firma_TipoFirma = CostantiSdC.TipoFirmaFile.CAdES };
            // PdV_VerificaFirmaFiles is never set here yet is described as True.
            Assert.Equal("PdV_VerificaFirmaFiles: True. Firma_OggettiProduttore: True. Firma_IdSoggettoFirmatario: S1. Firma_TipoFirma: CAdES.", opzioni.GetDescription());
            var lette = new OpzioniDalteDor();
            lette.Load(opzioni.Save());
            Assert.Equal(opzioni.GetDescription(), lette.GetDescription());
            // The value arrives as the string "False" and is read as a boolean; options set
            // earlier and absent from this dictionary keep their values.
            lette.Load(new Dictionary<string, object> { { OpzioniDalteDor.Opzione_PdV_VerificaFirmaFiles, "False" } });
            Assert.Equal("PdV_VerificaFirmaFiles: False. Firma_OggettiProduttore: True. Firma_IdSoggettoFirmatario: S1.", lette.GetDescription());
            // Loading null throws, rather than doing nothing.
            Assert.Throws<ConservazioneException>(() => lette.Load(null));

            var download = new PdDDownloadSdC("D7", new byte[] { 1, 2 });
            // The download builds its content stream id, file name and length from the id and the
            // bytes: "D7" with two bytes gives "pdd_D7.zip" and a length of 2.
            Assert.Equal(("D7", "pdd_D7.zip", 2u), (download.Content.Id, download.Content.Filename, download.Content.Length.Value));
            Assert.Equal("P1", new Ace { Principal = new Principal { Id = "P1" } }.PrincipalId);
            // With no Principal, PrincipalId is null.
            Assert.Null(new Ace().PrincipalId);
        }

        /// <summary>
        /// A minimal WCF communication object that records which ending ran; its async open and
        /// close throw, so only the synchronous paths are used.
        /// </summary>
        private class Client : CommunicationObject
        {
            public string Ended;
            protected override TimeSpan DefaultCloseTimeout => TimeSpan.FromSeconds(1);
            protected override TimeSpan DefaultOpenTimeout => TimeSpan.FromSeconds(1);
            protected override void OnAbort() { Ended = "abort"; }
            protected override void OnClose(TimeSpan timeout) { Ended = "close"; }
            protected override void OnOpen(TimeSpan timeout) { }
            protected override IAsyncResult OnBeginClose(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
            protected override IAsyncResult OnBeginOpen(TimeSpan timeout, AsyncCallback callback, object state) { throw new NotSupportedException(); }
            protected override void OnEndClose(IAsyncResult result) { }
            protected override void OnEndOpen(IAsyncResult result) { }
        }

        /// <summary>
        /// Using is always given a client that is already open.
        /// </summary>
        private static Client Opened()
        {
            var client = new Client();
            client.Open();
            return client;
        }

        [Fact]
        public void WcfUsing_ClosesOrAbortsTheClient()
        {
            Client ok = Opened();
            bool ran = false;
            // The action runs while the client is open, and the client is closed afterwards.
            ok.Using(c => ran = c.State == CommunicationState.Opened);
            Assert.True(ran);
            Assert.Equal(("close", CommunicationState.Closed), (ok.Ended, ok.State));

            Client communication = Opened();
            // A CommunicationException is passed on to the caller, and the client is aborted, not
            // closed; after Abort a CommunicationObject is in the Closed state.
            Assert.Throws<CommunicationException>(() => communication.Using(c => throw new CommunicationException("rete")));
            Assert.Equal(("abort", CommunicationState.Closed), (communication.Ended, communication.State));
            Client timeout = Opened();
            Assert.Throws<TimeoutException>(() => timeout.Using(c => throw new TimeoutException()));
            Assert.Equal("abort", timeout.Ended);

            Client other = Opened();
            // An exception of any other type also ends in Abort and is still passed on to the
            // caller.
            Assert.Throws<InvalidOperationException>(() => other.Using(c => throw new InvalidOperationException()));
            Assert.Equal("abort", other.Ended);
        }

        [Fact]
        public void RemoteFileInfo_DisposeClosesTheStream()
        {
            var stream = new MemoryStream(new byte[] { 1 });
            var info = new RemoteFileInfo { FileName = "a.zip", FileByteStream = stream };
            info.Dispose();
            // A disposed MemoryStream reports CanRead as false, so this shows the stream was
            // disposed.
            Assert.False(stream.CanRead);
            Assert.Null(info.FileByteStream);
            // A second Dispose must not throw, since the stream field is already null.
            info.Dispose();
        }
    }
}
