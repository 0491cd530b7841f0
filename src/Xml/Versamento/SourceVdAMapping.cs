/*
 * Holds one `Mapping` element that links a source document-type id (text) to a numeric destination
 * id. It also carries the same three optional publishing fields as `PublishConfig`: user name,
 * signer id and signature type. The two ids are required on load and always written on save; the
 * other fields are optional both ways. The version argument is not read.
 */
namespace GarroVik.Xml.Versamento
{
    using System;
    using System.Xml;
    using System.Xml.Linq;

    using static GarroVik.CostantiSdC;

    public class SourceVdAMapping : PdV_Element
    {
        public string IdDocTypeSource { get; set; }
        public long IdDocTypeDest { get; set; }

        public string UserNameVersatore { get; set; }
        public string IdSoggettoFirmaDoc { get; set; }
        public CostantiSdC.TipoFirmaFile? TipoFirmaFile { get; set; }

        public SourceVdAMapping()
        {

        }

        public SourceVdAMapping(XElement node, Version version)
        {
            this.Load(node, version);
        }

        public override void Load(XElement node, Version version)
        {
            // Both id children are required: a missing one makes `Element` return null and the
            // `Value` access throws. `IdDocTypeDest` goes through `Convert.ToInt64`, so "42" gives
            // 42, non-numeric text throws `FormatException` and a value beyond the range of long
            // throws `OverflowException`.
            this.IdDocTypeSource = node.Element("IdDocTypeSource").Value;
            this.IdDocTypeDest = Convert.ToInt64(node.Element("IdDocTypeDest").Value);
            // Optional fields are reset before reading, so absent children give an empty string or
            // null, never a previous value.
            this.UserNameVersatore = string.Empty;
            if (node.Element("UserNameVersatore") != null)
            {
                this.UserNameVersatore = node.Element("UserNameVersatore").Value;
            }

            this.IdSoggettoFirmaDoc = string.Empty;
            if (node.Element("IdSoggettoFirmaDoc") != null)
            {
                this.IdSoggettoFirmaDoc = node.Element("IdSoggettoFirmaDoc").Value;
            }

            this.TipoFirmaFile = null;
            if (node.Element("TipoFirmaFile") != null)
            {
                this.TipoFirmaFile = UtilClient.StringToTipoFirmaFile(node.Element("TipoFirmaFile").Value);
            }
        }

        public override XElement Save(Version version)
        {
            XElement node = new XElement("Mapping");
            // Both ids are always written; an unset `IdDocTypeDest` is written as "0", which loads
            // back as 0.
            node.Add(new XElement("IdDocTypeSource", this.IdDocTypeSource));
            node.Add(new XElement("IdDocTypeDest", this.IdDocTypeDest.ToString()));

            if (!string.IsNullOrEmpty(this.UserNameVersatore))
            {
                // CDATA keeps the user name as literal text; `Load` gets the same string through
                // `Value`.
                node.Add(new XElement("UserNameVersatore", new XCData(this.UserNameVersatore)));
            }
            if (!string.IsNullOrEmpty(this.IdSoggettoFirmaDoc))
            {
                node.Add(new XElement("IdSoggettoFirmaDoc", this.IdSoggettoFirmaDoc));
            }

            // The signature type is written only when set, and its text comes from
            // `UtilClient.TipoFirmaFileToString`, the counterpart of the parser used in `Load`.
            if (this.TipoFirmaFile != null)
            {
                node.Add(new XElement("TipoFirmaFile", UtilClient.TipoFirmaFileToString(this.TipoFirmaFile)));
            }

            return node;
        }
    }
}
