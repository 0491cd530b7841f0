using System;
using System.Collections.Generic;
using System.Xml.Linq;
using log4net;
using System.IO;

namespace GarroVik.Xml
{
    public class EsitoVersamento
    {
        /// <summary>
        /// Identificativo del Setup del Servizio che gestisce una specifica attività (applicativo)
        /// o il Versamento per un Cliente specifico. All'IdSetup corrispondono nell'ordine:
        /// - Nome alias per l'applicativo (es. "LIBROUNICO" o "FATTUREPA" o "BILANCIO"...)
        /// - Identificativo del tipo di Servizio di Conservazione (es. SincroE2)
        /// - Account per autenticarsi nel sistema di conservazione
        /// - Dati per effettuare la chiamata (ambiente associato - produzione o test)
        /// - Identificativo del PdV (da utilizzare come parametro per la chiamata
        /// - Identificativo del tipo di trattamento riservato (es. Dati Personali)
        /// - Privacy (dati personali, riservati, sensibili...)
        /// - Path per il salvataggio del PdV e per lo spostamento della distinta in caso di scarto
        /// - Parametri per fine calcolo del PdV (periodo di riferimento)
        /// </summary>
        public string IdSetup { get; set; }
        public int? IdCompany { get; set; }
        public string PartitaIVA { get; set; }
        public string CodFiscale { get; set; }

        public string NomeFile { get; set; }
        public DateTime DataVersamento { get; set; }

        /// <summary>
        /// Identificativo presente in caso di esito Negativo, assente se il versamento è avvenuto con successo
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Presente solo in caso di esito positivo (anche per Versamenti Asincroni)
        /// </summary>
        public string IdPdV { get; set; }

        public string IdRdV { get; set; }

        public string FunzioneHashIPdV { get; set; }
        public string HashIPdV { get; set; }

        public string FunzioneHashIndicePrePdV { get; set; }
        public string HashIndicePrePdV { get; set; }

        public List<string> Errori { get; set; }

        public Version VersioneEsito { get; set; }

        /// <summary>
        /// Classe per la conversione del file di Esito, utilizzato per comunicare l'esito del processo di
        /// Versamento al RUDV
        /// </summary>
        public EsitoVersamento()
        {
            VersioneEsito = new Version(1, 0, 2);
        }

        /// <param name="pathFile"></param>
        public void Load(string pathFile)
        {
            XDocument doc = XDocument.Load(pathFile);
            Load(doc);
        }

        public void Load(XDocument doc)
        {
            XElement esitoEl = doc.Element("EsitoPresaInCarico");

            XAttribute xa = esitoEl.Attribute("version");
            if (xa != null && !string.IsNullOrEmpty(xa.Value))
            {
                VersioneEsito = new Version(xa.Value);
            }
            else
            {
                VersioneEsito = new Version(1, 0, 0, 0);
            }


            // NomeFile, DataVersamento and IdPdV are required here: if any element is absent,
            // reading its Value throws a NullReferenceException.
            NomeFile = esitoEl.Element("NomeFile").Value;

            DataVersamento = UtilClient.StringToUniversalDateTime(esitoEl.Element("DataVersamento").Value);

            // Id and the hashes are optional too: they are reset, so a reused instance keeps no
            // value from an earlier document.
            Id = null;
            if (esitoEl.Element("Id") != null)
                Id = esitoEl.Element("Id").Value;

            IdPdV = esitoEl.Element("IdPdV").Value;

            HashIPdV = null;
            if (esitoEl.Element("HashIPdV") != null)
                HashIPdV = esitoEl.Element("HashIPdV").Value;

            FunzioneHashIPdV = null;
            if (esitoEl.Element("FunzioneHashIPdV") != null)
                FunzioneHashIPdV = esitoEl.Element("FunzioneHashIPdV").Value;

            HashIndicePrePdV = null;
            if (esitoEl.Element("HashIndicePrePdV") != null)
                HashIndicePrePdV = esitoEl.Element("HashIndicePrePdV").Value;

            FunzioneHashIndicePrePdV = null;
            if (esitoEl.Element("FunzioneHashIndicePrePdV") != null)
                FunzioneHashIndicePrePdV = esitoEl.Element("FunzioneHashIndicePrePdV").Value;

            // Optional fields are reset before reading, so loading into a reused instance never
            // keeps values from an earlier document.
            IdSetup = string.Empty;
            if (esitoEl.Element("IdSetup") != null)
                IdSetup = esitoEl.Element("IdSetup").Value;

            IdCompany = null;
            if (esitoEl.Element("IdCompany") != null)
                IdCompany = Convert.ToInt32(esitoEl.Element("IdCompany").Value);

            CodFiscale = string.Empty;
            if (esitoEl.Element("CodFiscale") != null)
                CodFiscale = esitoEl.Element("CodFiscale").Value;

            PartitaIVA = string.Empty;
            if (esitoEl.Element("PartitaIVA") != null)
                PartitaIVA = esitoEl.Element("PartitaIVA").Value;

            IdRdV = string.Empty;
            if (esitoEl.Element("IdRdV") != null)
                IdRdV = esitoEl.Element("IdRdV").Value;

            // Errori is always a fresh list after loading, empty when the Errori element is
            // absent.
            Errori = new List<string>();
            XElement errEl = esitoEl.Element("Errori");
            if (errEl != null)
            {
                foreach (XElement err in errEl.Elements("Errore"))
                {
                    Errori.Add(err.Value);
                }
            }
        }

        public void Save(string pathFileEsito)
        {
            // Unlike the folder overload, this one writes straight to the given path and keeps no
            // earlier copy.
            if (string.IsNullOrEmpty(pathFileEsito))
            {
                throw new Exception("Percorso file distinta di Versamento NON specificato");
            }

            XDocument doc = Save();

            doc.Save(pathFileEsito);
        }

        /// <summary>
        /// Salva il file di esito, all'interno della cartella indicata, avente lo stesso nome del
        /// file di pubblicazione, capitato in seconda battuta, viene aggiunto un suffisso al nome file
        /// in modo da salvare tutte le occorrenze
        /// </summary>
        /// <param name="pathFolderEsito">cartella (riceute/EsitiError)</param>
        /// <param name="pathFilePublish">file di pubblicazione</param>
        public string Save(string pathFolderEsito, string pathFilePublish)
        {
            // The folder overload checks the version explicitly because Save() would otherwise
            // fail when calling ToString on a null version.
            if (VersioneEsito == null)
            {
                throw new ConservazioneException("Versione del file di esito NON specificato");
            }
            if (string.IsNullOrEmpty(pathFolderEsito))
            {
                throw new Exception("Percorso cartella per salvataggio esito NON specificato");
            }
            if (string.IsNullOrEmpty(pathFilePublish))
            {
                throw new Exception("Percorso file pubblicazione NON specificato");
            }

            // The document is built before any folder or file is touched, so a build failure
            // leaves existing outcomes unchanged.
            XDocument doc = Save();

            // The folder is created on demand, so the first outcome can be saved into a folder
            // that does not exist yet.
            if (!Directory.Exists(pathFolderEsito))
                Directory.CreateDirectory(pathFolderEsito);

            //controllo esito esistente
            string pathEsito = Path.Combine(pathFolderEsito, 
                Path.GetFileNameWithoutExtension(pathFilePublish) + ".esito");
            if (File.Exists(pathEsito))
            {
                //lo copio per mantenere la tracciatura
                string pathEsitoNext;
                // Numbering starts at 1 and the first free name wins, so with "x.esito" and
                // "x_1.esito" already present the current outcome is copied to "x_2.esito".
                int idx = 1;
                do
                {
                    pathEsitoNext = Path.Combine(pathFolderEsito, string.Format("{0}_{1}{2}",
                        Path.GetFileNameWithoutExtension(pathFilePublish), idx, ".esito"));
                    idx++;
                }
                while (File.Exists(pathEsitoNext));

                // The existing outcome is copied rather than moved, and the new document then
                // overwrites the unsuffixed file, so the plain name always holds the latest
                // outcome.
                File.Copy(pathEsito, pathEsitoNext, true);
            }

            //salvo file di esito
            doc.Save(pathEsito);
            return pathEsito;
        }

        public XDocument Save()
        {
            XDocument doc = new XDocument();

            XElement esitoEl = new XElement("EsitoPresaInCarico");

            XAttribute xa = new XAttribute("version", VersioneEsito.ToString());
            esitoEl.Add(xa);

            doc.Add(esitoEl);

            // The file name and error texts are wrapped in CDATA so they round-trip through Load
            // without escaping problems.
            esitoEl.Add(new XElement("NomeFile", new XCData(NomeFile)));
            esitoEl.Add(new XElement("DataVersamento", UtilClient.DateTimeToString(DataVersamento)));

            // Id and IdPdV are always written, even when empty, which keeps IdPdV readable by Load
            // since Load requires that element.
            esitoEl.Add(new XElement("Id", Id));
            esitoEl.Add(new XElement("IdPdV", IdPdV));

            // Empty optional strings are omitted, and Load turns a missing element back into an
            // empty string or null, so empty and absent are treated the same.
            if (!string.IsNullOrEmpty(HashIPdV))
                esitoEl.Add(new XElement("HashIPdV", HashIPdV));
            if (!string.IsNullOrEmpty(FunzioneHashIPdV))
                esitoEl.Add(new XElement("FunzioneHashIPdV", FunzioneHashIPdV));

            if (!string.IsNullOrEmpty(HashIndicePrePdV))
                esitoEl.Add(new XElement("HashIndicePrePdV", HashIndicePrePdV));
            if (!string.IsNullOrEmpty(FunzioneHashIndicePrePdV))
                esitoEl.Add(new XElement("FunzioneHashIndicePrePdV", FunzioneHashIndicePrePdV));

            if (!string.IsNullOrEmpty(IdSetup))
                esitoEl.Add(new XElement("IdSetup", IdSetup));
            if (IdCompany.HasValue)
                esitoEl.Add(new XElement("IdCompany", IdCompany.Value));
            if (!string.IsNullOrEmpty(CodFiscale))
                esitoEl.Add(new XElement("CodFiscale", CodFiscale));
            if (!string.IsNullOrEmpty(PartitaIVA))
                esitoEl.Add(new XElement("PartitaIVA", PartitaIVA));
            if (!string.IsNullOrEmpty(IdRdV))
                esitoEl.Add(new XElement("IdRdV", IdRdV));

            // When Errori is null the Errori element is left out entirely; an empty list writes an
            // empty Errori element. Both cases load back as an empty list.
            if (Errori != null)
            {
                XElement errEl = new XElement("Errori");
                esitoEl.Add(errEl);

                foreach (string err in Errori)
                {
                    errEl.Add(new XElement("Errore", new XCData(err)));
                }
            }

            return doc;
        }
    }
}
