/*
 * Builds and parses paged license-list responses in JSON or XML, where each response carries a
 * metadata block of next offset, batch size, record count and an optional error. The builders wrap
 * either a data object or a raw XML fragment with that metadata. The parsers read the metadata
 * back and return the data part as text, and ParseResponse picks the parser from the first
 * non-whitespace character. CalculateNextOffset and CreateMetadata derive the paging offset,
 * BuildFilter appends a filter and OFFSET/FETCH paging to a SQL clause, and ConvertDataTableToList
 * turns table rows into dictionaries for serialization.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace QlmServerHelper {
    public static class QlmResponseBuilder {
        /// <summary>
        /// Only NextOffset, BatchSize and RecordCount are copied here, and metadata.Error is
        /// dropped, so error text reaches JSON output only through BuildJsonErrorResponse.
        /// </summary>
        public static string BuildJsonResponse(LicenseResponseMetadata metadata, object data) {
            GetLicensesJsonResponse response = new GetLicensesJsonResponse();
            GetLicensesJsonMetadata metadataObj = new GetLicensesJsonMetadata();

            metadataObj.NextOffset = metadata.NextOffset;
            metadataObj.BatchSize = metadata.BatchSize;
            metadataObj.RecordCount = metadata.RecordCount;

            response.Metadata = metadataObj;
            response.Data = data;

            return JsonSerializer.Serialize(response);
        }

        public static string BuildJsonResponse(long nextOffset, int batchSize, int recordCount, object data) {
            return BuildJsonResponse(new LicenseResponseMetadata { NextOffset = nextOffset, BatchSize = batchSize, RecordCount = recordCount }, data);
        }

        /// <summary>
        /// batchSize defaults to -1, the value the paging helpers treat as "no batching". Data is
        /// set to an empty array rather than null, so clients still receive an array.
        /// </summary>
        public static string BuildJsonErrorResponse(string errorMessage, int batchSize = -1) {
            GetLicensesJsonResponse response = new GetLicensesJsonResponse();
            GetLicensesJsonMetadata metadataObj = new GetLicensesJsonMetadata();

            metadataObj.NextOffset = 0;
            metadataObj.BatchSize = batchSize;
            metadataObj.RecordCount = 0;
            metadataObj.Error = errorMessage;

            response.Metadata = metadataObj;
            response.Data = Array.Empty<object>();

            return JsonSerializer.Serialize(response);
        }

        public static string BuildEmptyJsonResponse(int batchSize) {
            return BuildJsonResponse(0L, batchSize, 0, Array.Empty<object>());
        }

        /// <summary>
        /// Only the Error text is escaped. dataContent is inserted as is after its XML declaration
        /// is stripped, so it must already be well-formed XML.
        /// </summary>
        public static string BuildXmlResponse(LicenseResponseMetadata metadata, string dataContent) {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(@"<?xml version=""1.0"" encoding=""UTF-8""?>");
            sb.AppendLine(@"<license_response xmlns=""http://www.qlm.net/luxv1"">");
            sb.AppendLine("  <Metadata>");
            sb.AppendLine($"    <NextOffset>{metadata.NextOffset}</NextOffset>");
            sb.AppendLine($"    <BatchSize>{metadata.BatchSize}</BatchSize>");
            sb.AppendLine($"    <NumRecords>{metadata.RecordCount}</NumRecords>");

            if (!string.IsNullOrEmpty(metadata.Error)) {
                sb.AppendLine($"    <Error>{QlmXmlEscaper.Escape(metadata.Error)}</Error>");
            }

            sb.AppendLine("  </Metadata>");
            sb.AppendLine("  <Data>");
            // A declaration may only appear at the very start of a document, so leaving one inside
            // Data would make the whole response invalid.
            sb.AppendLine(StripXmlDeclaration(dataContent));
            sb.AppendLine("  </Data>");
            sb.AppendLine("</license_response>");

            return sb.ToString();
        }

        public static string BuildXmlResponse(long nextOffset, int batchSize, int recordCount, string dataContent) {
            return BuildXmlResponse(new LicenseResponseMetadata { NextOffset = nextOffset, BatchSize = batchSize, RecordCount = recordCount }, dataContent);
        }

        public static string BuildXmlErrorResponse(string errorMessage, int batchSize = -1) {
            return BuildXmlResponse(new LicenseResponseMetadata { NextOffset = 0, BatchSize = batchSize, RecordCount = 0, Error = errorMessage }, string.Empty);
        }

        public static string BuildEmptyXmlResponse(int batchSize) {
            return BuildXmlResponse(new LicenseResponseMetadata { NextOffset = 0, BatchSize = batchSize, RecordCount = 0 }, string.Empty);
        }

        /// <summary>
        /// Null becomes an empty string. Only a declaration at the very start is removed, matched
        /// case-insensitively, together with the whitespace after it: "&lt;?xml
        /// version=\"1.0\"?&gt;\n&lt;a/&gt;" gives "&lt;a/&gt;". Leading whitespace before
        /// "&lt;?xml", or a missing "?&gt;", leaves the text unchanged.
        /// </summary>
        public static string StripXmlDeclaration(string xmlContent) {
            if (string.IsNullOrEmpty(xmlContent)) {
                return xmlContent ?? string.Empty;
            }

            if (xmlContent.StartsWith("<?xml", StringComparison.OrdinalIgnoreCase)) {
                int index = xmlContent.IndexOf("?>", StringComparison.Ordinal);

                if (index >= 0) {
                    return xmlContent.Substring(index + 2).TrimStart();
                }
            }

            return xmlContent;
        }

        /// <summary>
        /// A non-zero result tells the client to ask for more rows, and it is produced only when
        /// batching is on and the batch came back full. For example, batchSize 50, numRecords 50
        /// and offset 100 give 150, while 37 records give 0. A full final batch still yields an
        /// offset, so the following request returns zero rows and then 0.
        /// </summary>
        public static long CalculateNextOffset(int numRecords, int batchSize, long currentOffset) {
            if ((batchSize != -1) && (numRecords == batchSize)) {
                return currentOffset + numRecords;
            }

            return 0L;
        }

        public static LicenseResponseMetadata CreateMetadata(int numRecords, int batchSize, long currentOffset) {
            long nextOffset = CalculateNextOffset(numRecords, batchSize, currentOffset);

            return new LicenseResponseMetadata {
                NextOffset = nextOffset,
                BatchSize = batchSize,
                RecordCount = numRecords
            };
        }

        /// <summary>
        /// The leading " AND " means the result is appended after an existing WHERE condition, and
        /// ORDER BY is required before OFFSET/FETCH. For example, filter "Active=1", batchSize 50
        /// and offset 100 give " AND Active=1 ORDER BY LicenseID OFFSET 100 ROWS FETCH NEXT 50 ROWS
        /// ONLY". With batchSize -1, only the filter part is returned.
        /// </summary>
        public static string BuildFilter(string filter, int batchSize, long offset, string orderByField = "LicenseID") {
            string result = string.Empty;

            if (!string.IsNullOrEmpty(filter)) {
                result = " AND " + filter;
            }

            if (batchSize != -1) {
                result = result + $" ORDER BY {orderByField} OFFSET {offset} ROWS FETCH NEXT {batchSize} ROWS ONLY";
            }

            return result;
        }

        /// <summary>
        /// Produces one dictionary per row, keyed by column name. DBNull is mapped to null so JSON
        /// serialization writes null instead of an object for DBNull.
        /// </summary>
        public static List<Dictionary<string, object>> ConvertDataTableToList(System.Data.DataTable dt) {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();

            foreach (System.Data.DataRow row in dt.Rows) {
                Dictionary<string, object> dict = new Dictionary<string, object>();

                foreach (System.Data.DataColumn col in dt.Columns) {
                    dict[col.ColumnName] = row[col] == DBNull.Value ? null : row[col];
                }

                list.Add(dict);
            }

            return list;
        }

        /// <summary>
        /// Empty input returns error metadata instead of throwing, but malformed XML still throws
        /// from LoadXml. Fields missing or holding unparsable numbers keep their defaults.
        /// </summary>
        public static QlmParsedResponse ParseXmlResponse(string xml) {
            if (string.IsNullOrEmpty(xml)) {
                return new QlmParsedResponse {
                    Metadata = new LicenseResponseMetadata { Error = "Empty response from server" },
                    DataContent = string.Empty
                };
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities named in the
            // document.
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            LicenseResponseMetadata metadata = new LicenseResponseMetadata();

            // Matching on local-name() finds elements with or without the response namespace. The
            // "//" search returns the first match in document order, so Metadata must come before
            // any same-named element inside Data.
            System.Xml.XmlNode nextOffsetNode = doc.SelectSingleNode("//*[local-name()='NextOffset']");

            if (nextOffsetNode != null) {
                long val;

                if (long.TryParse(nextOffsetNode.InnerText, out val)) {
                    metadata.NextOffset = val;
                }
            }

            System.Xml.XmlNode batchSizeNode = doc.SelectSingleNode("//*[local-name()='BatchSize']");

            if (batchSizeNode != null) {
                int val;

                if (int.TryParse(batchSizeNode.InnerText, out val)) {
                    metadata.BatchSize = val;
                }
            }

            System.Xml.XmlNode numRecordsNode = doc.SelectSingleNode("//*[local-name()='NumRecords']");

            if (numRecordsNode != null) {
                int val;

                if (int.TryParse(numRecordsNode.InnerText, out val)) {
                    metadata.RecordCount = val;
                }
            }

            System.Xml.XmlNode errorNode = doc.SelectSingleNode("//*[local-name()='Error']");

            if (errorNode != null) {
                metadata.Error = errorNode.InnerText;
            }

            string dataContent = string.Empty;
            System.Xml.XmlNode dataNode = doc.SelectSingleNode("//*[local-name()='Data']");

            if (dataNode != null) {
                // InnerXml returns the children of Data as markup, which is the same fragment
                // BuildXmlResponse inserted.
                dataContent = dataNode.InnerXml;
            }

            return new QlmParsedResponse {
                Metadata = metadata,
                DataContent = dataContent
            };
        }

        /// <summary>
        /// Empty input returns error metadata, while invalid JSON throws from Deserialize.
        /// </summary>
        public static QlmParsedResponse ParseJsonResponse(string json) {
            if (string.IsNullOrEmpty(json)) {
                return new QlmParsedResponse {
                    Metadata = new LicenseResponseMetadata { Error = "Empty response from server" },
                    DataContent = string.Empty
                };
            }

            GetLicensesJsonResponse? jsonResponse = JsonSerializer.Deserialize<GetLicensesJsonResponse>(json);
            LicenseResponseMetadata metadata = new LicenseResponseMetadata();

            if (jsonResponse?.Metadata != null) {
                metadata.NextOffset = jsonResponse.Metadata.NextOffset;
                metadata.BatchSize = jsonResponse.Metadata.BatchSize;
                metadata.RecordCount = jsonResponse.Metadata.RecordCount;
                metadata.Error = jsonResponse.Metadata.Error;
            }

            string dataContent = string.Empty;

            if (jsonResponse != null) {
                if (jsonResponse.Data != null) {
                    object obj = jsonResponse.Data;

                    // Because Data is typed object, System.Text.Json deserializes it as a
                    // JsonElement. For an array or object, ToString gives its raw JSON text.
                    if (obj is JsonElement elem) {
                        dataContent = elem.ToString();
                    } else {
                        // Any other runtime type is serialized back to JSON, so DataContent is
                        // always text.
                        dataContent = JsonSerializer.Serialize(jsonResponse.Data);
                    }
                }
            }

            return new QlmParsedResponse {
                Metadata = metadata,
                DataContent = dataContent
            };
        }

        /// <summary>
        /// A first non-whitespace character of '&lt;' selects XML, and anything else is parsed as
        /// JSON. For example, "  &lt;license_response ..." goes to ParseXmlResponse and "{...}"
        /// goes to ParseJsonResponse.
        /// </summary>
        public static QlmParsedResponse ParseResponse(string response) {
            if (string.IsNullOrEmpty(response)) {
                return new QlmParsedResponse {
                    Metadata = new LicenseResponseMetadata { Error = "Empty response from server" },
                    DataContent = string.Empty
                };
            }

            if (response.TrimStart().StartsWith("<", StringComparison.Ordinal)) {
                return ParseXmlResponse(response);
            }

            return ParseJsonResponse(response);
        }

        public class QlmParsedResponse {
            public LicenseResponseMetadata? Metadata {
                get;
                set;
            }
            public string? DataContent {
                get;
                set;
            }
        }
    }

    public static class QlmXmlEscaper {
        /// <summary>
        /// Null or empty input is returned unchanged. The "&amp;" replacement runs first so that
        /// the ampersands added by later replacements are not escaped again: "a&lt;b &amp; c"
        /// becomes "a&amp;lt;b &amp;amp; c".
        /// </summary>
        public static string Escape(string str) {
            if (string.IsNullOrEmpty(str)) {
                return str;
            }

            return str.Replace("&", "&amp;")
                      .Replace("<", "&lt;")
                      .Replace(">", "&gt;")
                      .Replace("\"", "&quot;")
                      .Replace("'", "&apos;");
        }
    }
}
