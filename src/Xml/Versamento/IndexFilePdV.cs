/*
 * Converts one named index entry of a package between its XML form and typed .NET values. Load
 * reads the Name and Value children of a node, and Save writes them back as an Index element.
 * GetIndexValue turns the stored text into a bool, DateTime, double, IndexCurrencyValue, int, long
 * or string, chosen by the IndexType of an IndexDefPdV. CheckIndexValue runs first and applies the
 * same parsing rules, so conversion throws a ConservazioneException carrying its message instead
 * of a raw parse exception. IndexCurrencyValue keeps a currency amount both as a double and as its
 * exact invariant text.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Linq;
using System.Globalization;

using GarroVik;

namespace GarroVik.Xml.Versamento
{
    public class IndexFilePdV : PdV_Element
    {
        private int indexNumber = 0;
        /// <summary>
        /// Both text fields start empty rather than null, so a fresh instance fails Save on the
        /// name check but would pass the value check.
        /// </summary>
        private string indexName = string.Empty;
        private string indexValue = string.Empty;

        public IndexFilePdV()
        {

        }

        /// <summary>
        /// Any Name or Value child that is missing makes Load dereference a null element and throw
        /// NullReferenceException.
        /// </summary>
        public IndexFilePdV(XElement node, Version version)
        {
            this.Load(node, version);
        }

        public int IndexNumber { get => indexNumber; set => indexNumber = value; }
        public string IndexName
        {
            get
            {
                return indexName;
            }

            set
            {
                indexName = value;
            }
        }

        public string IndexValue
        {
            get
            {
                return indexValue;
            }

            set
            {
                indexValue = value;
            }
        }

        public override void Load(XElement node, Version version)
        {
            // Element returns null for an absent child, so both children are required here.
            this.IndexName = node.Element("Name").Value;
            this.IndexValue = node.Element("Value").Value;
        }

        public override XElement Save(Version version)
        {
            // The name must be non-empty, but the value only has to be non-null: an empty value is
            // allowed and is written as empty CDATA.
            if (string.IsNullOrEmpty(this.IndexName))
            {
                throw new ConservazioneException("[Name] NON specificato in [Index]");
            }
            if (this.IndexValue == null)
            {
                throw new ConservazioneException("[Value] NON specificato in [Index] con [Name]=[" + this.IndexName + "]");
            }

            // Both children are wrapped in CDATA, so characters such as < or & in names and values
            // stay literal text in the output.
            XElement node = new XElement("Index");
            // NCCPAR-298 aggiunto il CDATA nei nomini valore degli elemtni
            node.Add(new XElement("Name", new XCData(this.IndexName)));
            node.Add(new XElement("Value", new XCData(this.IndexValue)));
            return node;
        }

        public bool IsValidName()
        {
            return UtilClient.IsValidMetaDataName(this.IndexName);
        }

        /// <summary>
        /// Validates through CheckIndexValue before parsing, so the conversions below only run on
        /// input that already passed the matching TryParse check. For an empty value the result is
        /// null, except for String-typed or untyped definitions, which get the raw text back.
        /// </summary>
        public object GetIndexValue(IndexDefPdV def)
        {
            string message;
            if (!this.CheckIndexValue(def, out message))
            {
                throw new ConservazioneException(message);
            }

            object obj;

            // With no declared type the raw text is returned unchanged.
            if (!def.IndexType.HasValue)
            {
                obj = this.IndexValue;
            }
            else
            {
                // Empty input passed validation for every type, so non-string types map it to null
                // instead of parsing.
                if (string.IsNullOrEmpty(this.IndexValue))
                {
                    if (def.IndexType.Value == CostantiSdC.IndexTypes.String)
                    {
                        obj = this.IndexValue;
                    }
                    else
                    {
                        obj = null;
                    }
                }
                else
                {
                    // Used only in the error message for an unknown type.
                    string indexTypeString = UtilClient.IndexTypeToString(def.IndexType.Value);

                    if (def.IndexType.Value == CostantiSdC.IndexTypes.Boolean)
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any letter case, the same
                        // input that bool.TryParse accepted during the check.
                        obj = Convert.ToBoolean(this.IndexValue);
                    }
                    else if (def.IndexType.Value == CostantiSdC.IndexTypes.Date)
                    {
                        DateTime dataRicevuta;
                        if (string.IsNullOrEmpty(def.IndexFormatString))
                        {
                            dataRicevuta = DateTime.ParseExact(
                                this.IndexValue,
                                "dd/MM/yyyy",
                                CultureInfo.InvariantCulture);

                        }
                        else
                        {
                            dataRicevuta = DateTime.ParseExact(
                                this.IndexValue,
                                def.IndexFormatString,
                                CultureInfo.InvariantCulture);
                        }

                        // Drops the time of day and relabels the value as Utc without shifting it,
                        // so the result is a pure calendar date.
                        dataRicevuta = DateTime.SpecifyKind(
                            dataRicevuta.Date,
                            DateTimeKind.Utc);

                        obj = dataRicevuta;
                    }
                    else if (def.IndexType.Value == CostantiSdC.IndexTypes.DateTimeUTC)
                    {
                        // AssumeUniversal without AdjustToUniversal makes ParseExact return the
                        // instant converted to local time, with Kind set to Local.
                        DateTime dataRicevuta;
                        if (string.IsNullOrEmpty(def.IndexFormatString))
                        {
                            // With the default format, dots become colons, so a time written
                            // HH.mm.ss is also accepted. A custom format string gets the text
                            // unchanged.
                            dataRicevuta = DateTime.ParseExact(
                                this.IndexValue.Replace(".", ":"),
                                "dd/MM/yyyy HH:mm:ss",
                                CultureInfo.InvariantCulture,
                                DateTimeStyles.AssumeUniversal);

                        }
                        else
                        {
                            dataRicevuta = DateTime.ParseExact(
                                this.IndexValue,
                                def.IndexFormatString,
                                CultureInfo.InvariantCulture,
                                DateTimeStyles.AssumeUniversal);
                        }

                        obj = dataRicevuta;
                    }
                    else if (def.IndexType.Value == CostantiSdC.IndexTypes.Double)
                    {
                        // Commas become dots so either decimal mark works: "1,5" becomes "1.5" and
                        // parses to 1.5.
                        obj = double.Parse(this.IndexValue.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture);
                    }
                    else if (def.IndexType.Value == CostantiSdC.IndexTypes.Currency)
                    {
                        // Parsed as decimal before wrapping, so IndexCurrencyValue can keep the
                        // exact digits as text.
                        obj = new IndexCurrencyValue(decimal.Parse(this.IndexValue.Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture));
                    }
                    else if (def.IndexType.Value == CostantiSdC.IndexTypes.Int32)
                    {
                        // Convert.ToInt32 parses with the current culture, as int.TryParse did in
                        // the check, so both accept the same input.
                        obj = Convert.ToInt32(this.IndexValue);
                    }
                    else if (def.IndexType.Value == CostantiSdC.IndexTypes.Int64)
                    {
                        obj = Convert.ToInt64(this.IndexValue);
                    }
                    else if (def.IndexType.Value == CostantiSdC.IndexTypes.String)
                    {
                        obj = this.IndexValue;
                    }
                    else
                    {
                        throw new ConservazioneException("Tipo di indice NON valido. Tipo indice: " + indexTypeString);
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Returns false with a readable message in message when the value cannot be converted to
        /// the type declared by def. It returns true for a missing type, an empty value or String,
        /// whatever the content.
        /// </summary>
        public bool CheckIndexValue(IndexDefPdV def, out string message)
        {
            message = string.Empty;

            // This is the only case where a null definition is handled; GetIndexValue relies on it
            // to report the missing definition.
            if (def == null)
            {
                message = "Definizione dell'indice NON specificata.";
                return false;
            }

            if (!def.IndexType.HasValue)
            {
                return true;
            }

            if (string.IsNullOrEmpty(this.IndexValue))
            {
                return true;
            }

            string indexTypeString = UtilClient.IndexTypeToString(def.IndexType.Value);

            bool ret;
            // Each branch sets ret. Only the separator-count and unknown-type cases set their own
            // message; the rest fall through to the generic one at the end.
            if (def.IndexType.Value == CostantiSdC.IndexTypes.Boolean)
            {
                bool b;
                ret = bool.TryParse(this.IndexValue, out b);
            }
            else if (def.IndexType.Value == CostantiSdC.IndexTypes.Date)
            {
                DateTime d;
                if (string.IsNullOrEmpty(def.IndexFormatString))
                {
                    ret = DateTime.TryParseExact(
                        this.IndexValue,
                        "dd/MM/yyyy",
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None,
                        out d);
                }
                else
                {
                    ret = DateTime.TryParseExact(
                        this.IndexValue,
                        def.IndexFormatString,
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None,
                        out d);
                }
            }
            else if (def.IndexType.Value == CostantiSdC.IndexTypes.DateTimeUTC)
            {
                DateTime d;
                if (string.IsNullOrEmpty(def.IndexFormatString))
                {
                    ret = DateTime.TryParseExact(
                        this.IndexValue.Replace(".", ":"),
                        "dd/MM/yyyy HH:mm:ss",
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.AssumeUniversal,
                        out d);
                }
                else
                {
                    ret = DateTime.TryParseExact(
                        this.IndexValue,
                        def.IndexFormatString,
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.AssumeUniversal,
                        out d);
                }
            }
            else if (def.IndexType.Value == CostantiSdC.IndexTypes.Double)
            {
                string d = this.IndexValue.Replace(",", ".");
                // Counting dots after normalising commas rejects values that mix thousands and
                // decimal marks: "1.234,5" becomes "1.234.5", giving 2 and a failure.
                int i = d.Count(n => n == '.');
                if (i > 1)
                {
                    ret = false;
                    message = String.Format("Sono presenti " + i + " caratteri separatori decimali all'interno del valore");
                }
                else
                {
                    double x;
                    // NumberStyles.Any also allows a sign, surrounding whitespace and an exponent,
                    // so "-1.5e3" passes.
                    ret = double.TryParse(d, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out x);
                }
            }
            else if (def.IndexType.Value == CostantiSdC.IndexTypes.Currency)
            {
                string d = this.IndexValue.Replace(",", ".");
                int i = d.Count(n => n == '.');

                if (i > 1)
                {
                    ret = false;
                    message = String.Format("Sono presenti "+i+" caratteri separatori decimali all'interno del valore");
                }
                else
                {
                    decimal x;
                    ret = decimal.TryParse(d, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out x);
                }

            }
            else if (def.IndexType.Value == CostantiSdC.IndexTypes.Int32)
            {
                int i;
                // Out-of-range values such as 3000000000 make TryParse return false instead of
                // overflowing.
                ret = int.TryParse(this.IndexValue, out i);
            }
            else if (def.IndexType.Value == CostantiSdC.IndexTypes.Int64)
            {
                Int64 i;
                ret = Int64.TryParse(this.IndexValue, out i);
            }
            else if (def.IndexType.Value == CostantiSdC.IndexTypes.String)
            {
                ret = true;
            }
            else
            {
                ret = false;
                message = "Tipo di indice NON valido. Tipo indice: " + indexTypeString;
            }

            // A generic message naming the type and the rejected value is used whenever a branch
            // failed without setting its own.
            if (!ret && string.IsNullOrEmpty(message))
            {
                message = "Il valore dell'indice per il documento NON è valido. Tipo indice: " + indexTypeString + ". Valore: " + IndexValue;
            }

            return ret;
        }
    }

    /// <summary>
    /// Carries a currency amount in two forms: Value for arithmetic and Text for the exact decimal
    /// digits, which a double can round.
    /// </summary>
    public class IndexCurrencyValue
    {
        private double value;
        private string text;

        public IndexCurrencyValue()
        {

        }

        /// <summary>
        /// For decimal 12.50, Text becomes "12.50" (decimal keeps its scale) while Value is 12.5.
        /// </summary>
        public IndexCurrencyValue(decimal value)
        {
            this.Value = Convert.ToDouble(value);
            this.Text = value.ToString(CultureInfo.InvariantCulture);
        }

        public double Value
        {
            get
            {
                return value;
            }

            set
            {
                this.value = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }
    }
}
