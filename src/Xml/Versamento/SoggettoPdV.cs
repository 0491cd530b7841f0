/*
 * Reads and writes the subject nodes of a versamento package. SoggettoPdV holds the shared fields
 * and logic, and each subclass supplies ElementName, which becomes the written tag and the label
 * in validation messages. Load copies optional children into properties that default to empty, and
 * from PDV_VERSION_1_0_6 on it also reads PersonaFisica and any RelevantDocument children through
 * RelevantDocumentPdV. Save runs the same validation exposed by ValidaSoggetto and SoggettoValido
 * before writing children in a fixed order. SoggettoProduttorePdV appends IndirizzoPEC after
 * everything the base writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace GarroVik.Xml.Versamento
{
	public abstract class SoggettoPdV : PdV_Element
	{
		/// <summary>
		/// Tag used by Save and name shown in validation errors: SoggettoPossessorePdV returns
		/// SoggettoPossessore and SoggettoProduttorePdV returns SoggettoProduttore.
		/// </summary>
		protected abstract string ElementName { get; }

		public SoggettoPdV()
		{
		}

		public SoggettoPdV(XElement node, Version version)
		{
			Load(node, version);
		}

		public string Denominazione { get; set; }
		public string Nome { get; set; }
		public string Cognome { get; set; }
		public string CodFiscale { get; set; }
		public string PartitaIVA { get; set; }
		public string CodiceIPA { get; set; }
		public string CodiceUOR { get; set; }
		public bool PersonaFisica { get; set; }

		public List<RelevantDocumentPdV> RelevantDocuments { get; set; }

		public override void Load(XElement node, Version version)
		{
			// Every string field is reset to empty first, so an absent child leaves an empty
			// string rather than a value left over from an earlier Load on the same instance.
			Denominazione = string.Empty;
			if (node.Element("Denominazione") != null)
				Denominazione = node.Element("Denominazione").Value;
			Nome = string.Empty;
			if (node.Element("Nome") != null)
				Nome = node.Element("Nome").Value;
			Cognome = string.Empty;
			if (node.Element("Cognome") != null)
				Cognome = node.Element("Cognome").Value;
			CodFiscale = string.Empty;
			if (node.Element("CodFiscale") != null)
				CodFiscale = node.Element("CodFiscale").Value;
			PartitaIVA = string.Empty;

			if (node.Element("PartitaIVA") != null)
				PartitaIVA = node.Element("PartitaIVA").Value;

			CodiceIPA = string.Empty;
			if (node.Element("CodiceIPA") != null)
				CodiceIPA = node.Element("CodiceIPA").Value;

			// CodiceUOR is read for any version, although Save writes it only from
			// PDV_VERSION_1_0_6 on.
			CodiceUOR = string.Empty;
			if (node.Element("CodiceUOR") != null)
				CodiceUOR = node.Element("CodiceUOR").Value;

            // These are reset before the version check, so an older package always ends with
            // PersonaFisica false and an empty, non-null list.
            PersonaFisica = false;
            RelevantDocuments = new List<RelevantDocumentPdV>();
            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_6)
            {
                if (node.Element("PersonaFisica") != null)
                    PersonaFisica = Convert.ToBoolean(node.Element("PersonaFisica").Value);

                IEnumerable<XElement> docEnum = node.Elements("RelevantDocument");
                if (docEnum != null && docEnum.Count() != 0)
                {
                    // Each RelevantDocument child, in document order, becomes a
                    // RelevantDocumentPdV loaded with the same version.
                    foreach (XElement relevantDocumentNode in docEnum)
                    {
                        RelevantDocuments.Add(new RelevantDocumentPdV(relevantDocumentNode, version));
                    }
                }
            }
		}

		public override XElement Save(Version version)
		{
			// Validation comes first, so an invalid subject throws ConservazioneException before
			// any XML is built.
			ValidaDatiSoggetto(this);

			XElement soggetto = new XElement(ElementName);

			// Name fields are wrapped in CDATA and left out when empty. CodFiscale below is always
			// written, as an empty element when it has no value, for example for a company
			// identified only by PartitaIVA.
			if (!string.IsNullOrEmpty(Denominazione))
				soggetto.Add(new XElement("Denominazione", new XCData(Denominazione)));
			if (!string.IsNullOrEmpty(Nome))
				soggetto.Add(new XElement("Nome", new XCData(Nome)));
			if (!string.IsNullOrEmpty(Cognome))
				soggetto.Add(new XElement("Cognome", new XCData(Cognome)));

			soggetto.Add(new XElement("CodFiscale", CodFiscale));

			if (!string.IsNullOrEmpty(PartitaIVA))
				soggetto.Add(new XElement("PartitaIVA", PartitaIVA));
			if (!string.IsNullOrEmpty(CodiceIPA))
				soggetto.Add(new XElement("CodiceIPA", CodiceIPA));

            if (version >= IndicePacchettoVersamento.PDV_VERSION_1_0_6)
            {
                if (!string.IsNullOrEmpty(CodiceUOR))
                    soggetto.Add(new XElement("CodiceUOR", CodiceUOR));

                // In these versions PersonaFisica is always written; XElement formats the bool as
                // lowercase true or false, which Convert.ToBoolean in Load reads back.
                soggetto.Add(new XElement("PersonaFisica", PersonaFisica));
                if (RelevantDocuments != null && RelevantDocuments.Count != 0)
                {
                    foreach (RelevantDocumentPdV relevantDocumentNode in RelevantDocuments)
                    {
                        soggetto.Add(relevantDocumentNode.Save(version));
                    }
                }
            }
			return soggetto;
		}

		public virtual void ValidaSoggetto()
		{
			ValidaDatiSoggetto(this);
		}

		/// <summary>
		/// Non-throwing variant: returns false and sets erroreValidazione to the exception message
		/// instead of letting the exception escape.
		/// </summary>
		public virtual bool SoggettoValido(out string erroreValidazione)
		{
			return DatiSoggettoValidi(this, out erroreValidazione);
		}

		/// <summary>
		/// For a natural person this returns Nome and Cognome joined by one space, so Nome X and
		/// Cognome Y give "X Y"; otherwise it returns Denominazione as stored.
		/// </summary>
		public string GetDenominazione()
		{
			if (PersonaFisica)
				return Nome + " " + Cognome;

			return Denominazione;
		}

		#region Validazione Soggetto

		private static bool DatiSoggettoValidi(SoggettoPdV soggetto, out string erroreValidazione) 
		{
			// Only ConservazioneException is turned into a false result; any other exception
			// propagates.
			try
			{
				SoggettoPdV.ValidaDatiSoggetto(soggetto);

				erroreValidazione = null;
				return true;
			}
			catch (ConservazioneException ee)
			{
				erroreValidazione = ee.Message;
				return false;
			}
		}

		private static void ValidaDatiSoggetto(SoggettoPdV soggetto)
		{
			ValidaDatiSoggetto(
				soggetto.PersonaFisica,
				soggetto.CodFiscale,
				soggetto.PartitaIVA,
				soggetto.Denominazione,
				soggetto.Nome,
				soggetto.Cognome,
				soggetto.ElementName);
		}

		/// <summary>
		/// A natural person needs Nome, Cognome and the codice fiscale. Any other subject needs
		/// Denominazione plus at least one of CodFiscale or PartitaIVA, so Denominazione with only
		/// PartitaIVA passes. Null and empty both count as missing, and each error carries
		/// HttpStatusCode.BadRequest.
		/// </summary>
		private static void ValidaDatiSoggetto(Boolean personaFisica, string codiceFiscale, string partitaIVA, string denominazione, string nome, string cognome, string descrizioneSoggetto)
		{
			if (personaFisica)
			{
				if (String.IsNullOrEmpty(nome) || String.IsNullOrEmpty(cognome))
					throw new ConservazioneException("[Nome] o [Cognome] NON specificato in [" + descrizioneSoggetto + "]", HttpStatusCode.BadRequest);

				if (String.IsNullOrEmpty(codiceFiscale))
					throw new ConservazioneException("[Codice Fiscale] NON specificato in [" + descrizioneSoggetto + "]", HttpStatusCode.BadRequest);
			}
			else
			{
				if (String.IsNullOrEmpty(denominazione))
					throw new ConservazioneException("[Denominazione] NON specificato in [" + descrizioneSoggetto + "]", HttpStatusCode.BadRequest);

				if (String.IsNullOrEmpty(codiceFiscale) && String.IsNullOrEmpty(partitaIVA))
					throw new ConservazioneException("[Codice Fiscale] e [Partita IVA] NON specificato in [" + descrizioneSoggetto + "]", HttpStatusCode.BadRequest);
			}
		}

		#endregion Validazione Soggetto
	}

    /// <summary>
    /// Reads and writes one RelevantDocument node inside a subject: Descrizione is required, while
    /// Hash, FunzioneHash and URI are optional.
    /// </summary>
    public class RelevantDocumentPdV : PdV_Element
    {
        public RelevantDocumentPdV() { }

        public RelevantDocumentPdV(XElement node, Version version)
        {
            Load(node, version);
        }

        public string Descrizione { get; set; }
        public string Hash { get; set; }
        public string FunzioneHash { get; set; }
        public string URI { get; set; }

        public override void Load(XElement node, Version version)
        {
            // Descrizione must be present on load; a missing element makes Element return null,
            // and reading Value then throws.
            Descrizione = node.Element("Descrizione").Value;

            Hash = string.Empty;
            if (node.Element("Hash") != null)
                Hash = node.Element("Hash").Value;

            FunzioneHash = string.Empty;
            if (node.Element("FunzioneHash") != null)
                FunzioneHash = node.Element("FunzioneHash").Value;

            URI = string.Empty;
            if (node.Element("URI") != null)
                URI = node.Element("URI").Value;
        }

        public override XElement Save(Version version)
        {
            // Whitespace-only descriptions are rejected too, unlike the empty checks on the
            // optional fields below.
            if (String.IsNullOrWhiteSpace(Descrizione))
                throw new ConservazioneException("Descrizione NON specificata in [RelevantDocument]");

            XElement docInformation = new XElement("RelevantDocument");

            docInformation.Add(new XElement("Descrizione", new XCData(Descrizione)));

            if (!string.IsNullOrEmpty(Hash))
                docInformation.Add(new XElement("Hash", new XCData(Hash)));

            if (!string.IsNullOrEmpty(FunzioneHash))
                docInformation.Add(new XElement("FunzioneHash", new XCData(FunzioneHash)));

            if (!string.IsNullOrEmpty(URI))
                docInformation.Add(new XElement("URI", URI));

            return docInformation;
        }
    }
}

namespace GarroVik.Xml.Versamento
{
    /// <summary>
    /// Contiene le informazioni sul/sui soggetto/i come da specifica xsd.
    /// gestisce la lettura/scrittura del nodo xml: SoggettoPossessore
    /// </summary>
    public class SoggettoPossessorePdV : SoggettoPdV
    {
        public SoggettoPossessorePdV()
        {
        }

        public SoggettoPossessorePdV(XElement node, Version version)
            : base(node, version)
        {
        }

        protected override string ElementName
        {
            get { return "SoggettoPossessore"; }
        }
    }

    /// <summary>
    /// Contiene le informazioni sul/sui soggetto/i come da specifica xsd.
    /// gestisce la lettura/scrittura del nodo xml: SoggettoProduttore
    /// </summary>
    public class SoggettoProduttorePdV : SoggettoPdV
    {
        public SoggettoProduttorePdV()
        {
        }

        /// <summary>
        /// Loading runs in the base constructor, which calls the Load override below, so
        /// IndirizzoPEC is also set before this constructor's body runs.
        /// </summary>
        public SoggettoProduttorePdV(XElement node, Version version)
            : base(node, version)
        {
        }

        protected override string ElementName
        {
            get { return "SoggettoProduttore"; }
        }

        public string IndirizzoPEC { get; set; }

        public override void Load(XElement node, Version version)
        {
            // Base fields are loaded first. IndirizzoPEC is read for every version and defaults to
            // empty.
            base.Load(node, version);

            IndirizzoPEC = string.Empty;
            if (node.Element("IndirizzoPEC") != null)
                IndirizzoPEC = node.Element("IndirizzoPEC").Value;
        }

        public override XElement Save(Version version)
        {
            // IndirizzoPEC is added only when non-empty and after the base children, so it follows
            // PersonaFisica and any RelevantDocument nodes. The base validation still runs first.
            var nodo = base.Save(version);

            if (!string.IsNullOrEmpty(IndirizzoPEC))
                nodo.Add(new XElement("IndirizzoPEC", IndirizzoPEC));

            return nodo;
        }
    }
}
