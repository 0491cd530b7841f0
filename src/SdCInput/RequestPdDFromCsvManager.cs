/*
 * Reads and writes semicolon-separated files of request rows in three column layouts chosen by
 * TypePdDCSV. GetColumns defines each layout; Write uses it to emit a header line, with "(opt)"
 * appended to optional columns, followed by one line per request. Read instead takes the column
 * order from the file's own first line, checks that every later line has the same number of
 * fields, and hands each line to ReadLine. ReadLine strips the "(opt)" suffix, so files produced
 * by Write can be read back. Write and WriteLine share the columns field, which Write must set
 * before any line is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using GarroVik.Conservazione;

namespace GarroVik.SdCInput
{
    public class RequestPdDFromCsvManager
    {
        /// <summary>
        /// Suffix added after optional column names in written headers and removed again from
        /// header cells when reading.
        /// </summary>
        public const String HEADER_CSV_OPTIONAL = "(opt)";

        /// <summary>
        /// Describes one column of a layout; Required decides only whether the header carries the
        /// optional suffix, while ReadLine checks each value on its own.
        /// </summary>
        public class ColumnPdDCsvDefinition
        {

            public ColumnPdDCsvDefinition(String header, TypePdDCSV csvType, Boolean required)
            {
                this.Header = header;
                this.Type = csvType;
                this.Required = required;
            }

            public String Header { get; set; }
            public TypePdDCSV Type { get; set; }
            public Boolean Required { get; set; }
        }

        public enum TypePdDCSV { Template, TemplateClienti, TemplateIdRequest }

        /// <summary>
        /// Column layout of the last Read or Write call; WriteLine iterates it, so it must be
        /// assigned before WriteLine runs.
        /// </summary>
        List<ColumnPdDCsvDefinition> columns;

        /// <summary>
        /// Builds the ordered column list for a layout: Template has 10 columns, TemplateClienti
        /// drops IdDocType and DocType to leave 8, and TemplateIdRequest adds IdRequest first and
        /// ErrorRequest last for 12.
        /// </summary>
        private List<ColumnPdDCsvDefinition> GetColumns(TypePdDCSV csvType)
        {
            List<ColumnPdDCsvDefinition> columns = new List<ColumnPdDCsvDefinition>();

            if (csvType == TypePdDCSV.TemplateIdRequest)
                columns.Add(new ColumnPdDCsvDefinition("IdRequest", csvType, true));

            columns.Add(new ColumnPdDCsvDefinition("IdSetup", csvType, true));
            columns.Add(new ColumnPdDCsvDefinition("IdCompany", csvType, true));

            if (csvType != TypePdDCSV.TemplateClienti)
            {
                columns.Add(new ColumnPdDCsvDefinition("IdDocType", csvType, true));
                columns.Add(new ColumnPdDCsvDefinition("DocType", csvType, false));
            }

            columns.Add(new ColumnPdDCsvDefinition("Email", csvType, true));
            columns.Add(new ColumnPdDCsvDefinition("Year", csvType, true));
            columns.Add(new ColumnPdDCsvDefinition("GroupByMode", csvType, true));
            columns.Add(new ColumnPdDCsvDefinition("NumMaxPdVRequest", csvType, false));
            columns.Add(new ColumnPdDCsvDefinition("NumMaxDocRequest", csvType, false));
            columns.Add(new ColumnPdDCsvDefinition("NumMaxPdVTotal", csvType, false));

            if (csvType == TypePdDCSV.TemplateIdRequest)
                columns.Add(new ColumnPdDCsvDefinition("ErrorRequest", csvType, true));

            return columns;
        }

        /// <summary>
        /// Joins the layout's column names with ';', e.g. for TemplateClienti:
        /// "IdSetup;IdCompany;Email;Year;GroupByMode;NumMaxPdVRequest(opt);NumMaxDocRequest(opt);NumMaxPdVTotal(opt)".
        /// </summary>
        private String GetStringHeaderForCsv(TypePdDCSV csvType)
        {
            List<ColumnPdDCsvDefinition> columns = GetColumns(csvType);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                ColumnPdDCsvDefinition column = columns[i];
                if (i != 0)
                    sb.Append(";");
                sb.Append(column.Header);
                if (!column.Required)
                    sb.Append(HEADER_CSV_OPTIONAL);
            }
            return sb.ToString();
        }

        private Boolean IsHeaderLine(TypePdDCSV csvType, String line)
        {
            List<ColumnPdDCsvDefinition> columns = GetColumns(csvType);
            return line.StartsWith(columns.First().Header);
        }

        /// <summary>
        /// Returns one request per data line; an empty file gives an empty list and a header-only
        /// file also gives an empty list.
        /// </summary>
        public List<RequestPdDFromCsv> Read(TypePdDCSV csvType, string pathFileCsv)
        {
            List<RequestPdDFromCsv> list = new List<RequestPdDFromCsv>();
            String[] linesFile = File.ReadAllLines(pathFileCsv);
            columns = GetColumns(csvType);
            String[] headers = null;
            for (int iLine = 0; iLine < linesFile.Length; iLine++)
            {
                String line = linesFile[iLine];
                String[] values = line.Split(';');

                // The first line is always taken as the header, and its cells decide which field
                // each later position fills, whatever order csvType defines.
                if (iLine == 0)
                {
                    headers = values;
                    continue;
                }

                // Only the number of fields is compared; iLine counts from 0 at the header, so the
                // reported row is the data row number starting at 1.
                if (headers.Length != values.Length)
                    throw new Exception(String.Format("Numero di colonne non corrispondenti all'intestazione. Numero colonne richieste: {0}. Numero colonne presenti: {1}. Riga n.: {2}", headers.Length, values.Length, iLine));

                RequestPdDFromCsv request = ReadLine(csvType, headers, values, iLine);
                list.Add(request);
            }
            return list;
        }

        /// <summary>
        /// Maps each field to the request by its header name; unknown headers are ignored, and a
        /// column absent from the header leaves its property at the default.
        /// </summary>
        private RequestPdDFromCsv ReadLine(TypePdDCSV csvType, String[] headers, String[] values, Int32 lineNumber)
        {
            RequestPdDFromCsv request = new RequestPdDFromCsv();
            // Defaults used when the Year or GroupByMode column is missing or empty: no year, and
            // grouping by year and type.
            request.Year = null;
            request.GroupByMode = UtilClient.EnumToString<CostantiSdC.ModeGroupByPdD>(CostantiSdC.ModeGroupByPdD.GroupByAnnoTipologia);
            for (int i = 0; i < values.Length; i++)
            {
                String header = headers[i];
                // Header "DocType(opt)" becomes "DocType", so it matches the same case as a plain
                // header.
                if (header.EndsWith(HEADER_CSV_OPTIONAL))
                    header = header.Substring(0, header.Length - HEADER_CSV_OPTIONAL.Length);

                String value = values[i];
                switch (header)
                {
                    case "IdSetup": request.IdSetup = value; if (String.IsNullOrWhiteSpace(request.IdSetup)) { throw new Exception(String.Format("Id setup NON specificato. Riga n.: {0}", lineNumber)); } break;
                    case "IdCompany":
                        if (String.IsNullOrWhiteSpace(value)) { throw new Exception(String.Format("Id azienda NON specificato. Riga n.: {0}", lineNumber)); }
                        Int32 idCompanyInCsv;
                        if (!Int32.TryParse(value, out idCompanyInCsv)) { throw new Exception(String.Format("Id azienda NON valido: {0}. Riga n.: {1}", value, lineNumber)); }
                        if (idCompanyInCsv <= 0) { throw new Exception(String.Format("Id azienda negativo o nullo: {0}. Riga n.: {1}", idCompanyInCsv, lineNumber)); }
                        request.IdCompany = idCompanyInCsv;
                        break;
                    case "IdDocType":
                        if (String.IsNullOrWhiteSpace(value)) { throw new Exception(String.Format("Id tipologia NON specificato. Riga n.: {0}", lineNumber)); }
                        Int64 idDocTypeInCsv;
                        if (!Int64.TryParse(value, out idDocTypeInCsv)) { throw new Exception(String.Format("Id tipologia NON valido: {0}. Riga n.: {1}", value, lineNumber)); }
                        if (idDocTypeInCsv <= 0) { throw new Exception(String.Format("Id tipologia negativo o nullo: {0}. Riga n.: {1}", idDocTypeInCsv, lineNumber)); }
                        request.IdDocType = idDocTypeInCsv;
                        break;
                    case "DocType": request.DocType = value; break;
                    case "Email": request.Email = value; if (String.IsNullOrWhiteSpace(value)) { throw new Exception(String.Format("Indirizzo email NON specificato. Riga n.: {0}", lineNumber)); } break;
                    // An empty year is allowed and leaves Year null; any other text must parse as
                    // an integer, and no range is checked.
                    case "Year":
                        request.Year = null;
                        if (String.IsNullOrWhiteSpace(value))
                            break;
                        Int32 year;
                        if (!Int32.TryParse(value, out year))
                            throw new Exception(String.Format("Anno riferimento documenti NON valido: {0}. Riga n.: {1}", value, lineNumber));
                        request.Year = year;
                        break;
                    // Empty keeps the default grouping; otherwise the value is compared
                    // case-insensitively, so "T" selects GroupByTipologia and "AT" or "ta" select
                    // GroupByAnnoTipologia.
                    case "GroupByMode":
                        if (String.IsNullOrWhiteSpace(value))
                            break;
                        switch (value.ToLower())
                        {
                            case "t"                    : request.GroupByMode = UtilClient.EnumToString<CostantiSdC.ModeGroupByPdD>(CostantiSdC.ModeGroupByPdD.GroupByTipologia); break;
                            case "ta": case "at"        : request.GroupByMode = UtilClient.EnumToString<CostantiSdC.ModeGroupByPdD>(CostantiSdC.ModeGroupByPdD.GroupByAnnoTipologia); break;
                            default: throw new Exception(String.Format("Modalità di generazione NON gestita: {0}. Riga n.: {1}", value, lineNumber));
                        }
                        break;
                    // The three limits follow the same rule: empty means no limit (null), and any
                    // other value must be a positive integer, so "0" or "-3" throws.
                    case "NumMaxPdVRequest":
                        request.NumMaxPdVRequest = null;
                        if (String.IsNullOrWhiteSpace(value))
                            break;
                        Int32 numMaxPdVRequest;
                        if (!Int32.TryParse(value, out numMaxPdVRequest))
                            throw new Exception(String.Format("Formato numero massimo PdV per PdD NON valido: {0}. Riga n.: {1}", value, lineNumber));
                        if (numMaxPdVRequest <= 0)
                            throw new Exception(String.Format("Numero massimo PdV per PdD negativo o nullo: {0}. Riga n.: {1}", numMaxPdVRequest, lineNumber));
                        request.NumMaxPdVRequest = numMaxPdVRequest;
                        break;
                    case "NumMaxDocRequest":
                        request.NumMaxDocRequest = null;
                        if (String.IsNullOrWhiteSpace(value))
                            break;
                        Int32 numMaxDocRequest;
                        if (!Int32.TryParse(value, out numMaxDocRequest))
                            throw new Exception(String.Format("Formato numero massimo di documenti per PdD NON valido: {0}. Riga n.: {1}", value, lineNumber));
                        if (numMaxDocRequest <= 0)
                            throw new Exception(String.Format("Numero massimo di documenti per PdD negativo o nullo: {0}. Riga n.: {1}", numMaxDocRequest, lineNumber));
                        request.NumMaxDocRequest = numMaxDocRequest;
                        break;
                    case "NumMaxPdVTotal":
                        request.NumMaxPdVTotal = null;
                        if (String.IsNullOrWhiteSpace(value))
                            break;
                        Int32 numMaxPdVTotal;
                        if (!Int32.TryParse(value, out numMaxPdVTotal))
                            throw new Exception(String.Format("Formato numero totale massimo di PdV NON valido: {0}. Riga n.: {1}", value, lineNumber));
                        if (numMaxPdVTotal <= 0)
                            throw new Exception(String.Format("Numero totale massimo di PdV negativo o nullo: {0}. Riga n.: {1}", numMaxPdVTotal, lineNumber));
                        request.NumMaxPdVTotal = numMaxPdVTotal;
                        break;
                    // IdRequest and ErrorRequest are copied as they are, with no check.
                    case "IdRequest": request.IdRequest = value; break;
                    case "ErrorRequest": request.ErrorRequest = value; break;
                    default: break;
                }
            }

            return request;
        }

        /// <summary>
        /// Overwrites the file with the header plus one line per request; a null list produces a
        /// header-only file.
        /// </summary>
        public void Write(TypePdDCSV csvType, string pathFileCsv, List<RequestPdDFromCsv> listRequest)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(GetStringHeaderForCsv(csvType));
            // Sets the shared columns field that WriteLine reads, so it must stay before the loop.
            columns = GetColumns(csvType);

            if (listRequest != null)
            {
                foreach (RequestPdDFromCsv rCsv in listRequest)
                {
                    sb.AppendLine(WriteLine(csvType, rCsv));
                }
            }
            File.WriteAllText(pathFileCsv, sb.ToString());
        }

        /// <summary>
        /// Writes values in the same order as the header; null values add nothing, so an empty Year
        /// yields an empty field between two separators.
        /// </summary>
        private String WriteLine(TypePdDCSV csvType, RequestPdDFromCsv rCsv)
        {
            StringBuilder sb = new StringBuilder();
            for (int c = 0; c < columns.Count; c++)
            {
                ColumnPdDCsvDefinition column = columns[c];
                String csvValue = String.Empty;
                switch (column.Header)
                {
                    case "IdRequest": csvValue = rCsv.IdRequest; break;
                    case "IdSetup": csvValue = rCsv.IdSetup; break;
                    case "IdCompany": csvValue = rCsv.IdCompany.ToString(); break;
                    case "IdDocType": csvValue = rCsv.IdDocType.ToString(); break;
                    case "DocType": csvValue = rCsv.DocType; break;
                    case "Email": csvValue = rCsv.Email; break;
                    case "Year": csvValue = rCsv.Year.HasValue ? rCsv.Year.ToString() : null; break;
                    // The grouping text comes from the request itself and is not converted back to
                    // the short codes that ReadLine accepts.
                    case "GroupByMode": csvValue = rCsv.GetStringGroupByMode(); break;
                    case "NumMaxPdVRequest": csvValue = rCsv.NumMaxPdVRequest.HasValue ? rCsv.NumMaxPdVRequest.ToString() : null; break;
                    case "NumMaxDocRequest": csvValue = rCsv.NumMaxDocRequest.HasValue ? rCsv.NumMaxDocRequest.ToString() : null; break;
                    case "NumMaxPdVTotal": csvValue = rCsv.NumMaxPdVTotal.HasValue ? rCsv.NumMaxPdVTotal.ToString() : null; break;
                    case "ErrorRequest": csvValue = rCsv.ErrorRequest; break;
                    default: csvValue = null; break;
                }
                if (c != 0)
                    sb.Append(";");
                sb.Append(csvValue);
            }
            return sb.ToString();
        }
    }
}
