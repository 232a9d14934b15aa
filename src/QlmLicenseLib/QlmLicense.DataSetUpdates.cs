/*
 * Moves DataSet data between local files and a remote license service, in both directions.
 * UpdateDataSet either sends a small file's bytes in one call or splits a large file into batch
 * files, then compresses each as XML and posts them in order; an AggregateException with one
 * specific HResult falls back to SendDataSetFile. GetDataSetBatched gets the highest primary key
 * from FindRecordId, requests key-bounded pages until a short page arrives, merges them and
 * serializes the result with SerializeDataSet. Every call encrypts the table or field name with
 * the shared communication key and uses UseNetCoreServer to choose between the extension endpoint
 * and a SOAP client.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using QlmLicenseLib.QlmWebService;

namespace QlmLicenseLib;

public partial class QlmLicense : IQlmLicense, IDisposable
{
    /// <summary>
    /// Throws ApplicationException for a missing or zero-length file before any network call.
    /// Returns true when the single upload, or each batch sent, is parsed as a success; server
    /// error text is appended to errorMessage.
    /// </summary>
    public bool UpdateDataSet(string webServiceUrl, string dataSetFile, string table, int batchSize,
        out string errorMessage)
    {
        var success = false;
        errorMessage = string.Empty;

        if (File.Exists(dataSetFile) == false)
        {
            throw new ApplicationException($"Could not find the DataSet file '{dataSetFile}' to update.");
        }

        if (new FileInfo(dataSetFile).Length == 0)
        {
            throw new ApplicationException($"The DataSet file '{dataSetFile}' is empty.");
        }

        var useAsIs = false;
        var splitIntoBatches = false;
        byte[] dataSetBuffer = null;
        var responseString = string.Empty;

        try
        {
            // Example: a 2,000,000-byte file with one of the two recognised extensions is over
            // this limit and is split; a 500,000-byte one is read whole and sent as is. Files with
            // any other extension set neither flag, so they go down the batch path as one unsplit
            // file.
            const int maxBatchSizeBeforeCompression = 1048576; // 1 Megabyte

            var extension = Path.GetExtension(dataSetFile).ToLower();
            if (extension is Utils.asmx or Utils.ashx)
            {
                if (new FileInfo(dataSetFile).Length > maxBatchSizeBeforeCompression)
                {
                    splitIntoBatches = true;
                }
                else
                {
                    useAsIs = true;
                    dataSetBuffer = File.ReadAllBytes(dataSetFile);
                }
            }

            if (useAsIs)
            {
                var databaseTable = wsUtils.EncryptData(table,
                    wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                // The SOAP branch blocks on .Result, so a failure there surfaces as an
                // AggregateException and is handled by the second catch below.
                if (UseNetCoreServer(webServiceUrl))
                {
                    responseString = QlmLicenseWebServiceExtensions.UpdateDataSet(this, GetWebServiceUrl(webServiceUrl), databaseTable, dataSetBuffer);
                }
                else
                {
                    var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                    responseString = qlmService.UpdateDataSetExAsync(QlmWebServiceUtils.soapExtension, databaseTable, dataSetBuffer, false).Result.result;
                }

                ILicenseInfo responseLicenseInfo = new LicenseInfo();
                var responseError = string.Empty;
                // ParseResults judges success from the response text alone; the returned license
                // info is not used here.
                if (ParseResults(responseString, ref responseLicenseInfo, ref responseError))
                {
                    success = true;
                }
                else
                {
                    errorMessage = errorMessage + responseError;
                    success = false;
                }
            }
            else
            {
                // Split the single DataSet into multiple DataSets.
                List<string> tempFiles;
                var deleteBatchFiles = false;
                if (splitIntoBatches)
                {
                    // The split works on a copy, so the caller's file is left untouched; the copy
                    // is deleted afterwards, and a failed delete is ignored.
                    var tempFile = Path.ChangeExtension(dataSetFile, Utils.TemporaryFileCopy);
                    if (extension is Utils.asmx or Utils.ashx)
                    {
                        File.Copy(dataSetFile, tempFile, true);
                    }

                    // errorMessage is assigned here through the out parameter, so any splitting
                    // error becomes the start of the text that later batch errors are appended to.
                    tempFiles = Methods.CreateDataSetFilesAsMuchAsPossible(tempFile, Utils.Extension,
                        batchSize, out errorMessage);

                    if (extension is Utils.asmx or Utils.ashx)
                    {
                        try
                        {
                            File.Delete(tempFile);
                        }
                        catch
                        {
                            // ignore
                        }
                    }

                    deleteBatchFiles = true;
                }
                else
                {
                    tempFiles = new List<string>();
                    tempFiles.Add(dataSetFile);
                }

                // If splitting produced no files, the method reports success without contacting
                // the server.
                if (tempFiles.Count == 0)
                {
                    return true;
                }

                // The first batch is sent with false and every later batch with true, so the
                // server receives the position of each batch in the sequence.
                var previousBatchSent = false;
                using (var e = tempFiles.GetEnumerator())
                {
                    while (e.MoveNext())
                    {
                        var batch = e.Current;

                        var xmlDocument = new XmlDocument();
                        // With a null resolver, LoadXml does not fetch DTDs or other external
                        // resources that the batch file refers to.
                        xmlDocument.XmlResolver = null;
                        var contents = File.ReadAllText(batch);
                        var xml = PrepareDataSetXml(contents);
                        xmlDocument.LoadXml(xml);

                        var databaseTable = wsUtils.EncryptData(table,
                            wsUtils.CommunicationEncryptionKey, encryptionEncoding);

                        // The reloaded document's OuterXml, not the raw file text, is what gets
                        // compressed and sent.
                        var batchBuffer = PelreBex.IsMiscPT.CompressData(xmlDocument.OuterXml);

                        var batchResponse = string.Empty;
                        if (UseNetCoreServer(webServiceUrl))
                        {
                            batchResponse = QlmLicenseWebServiceExtensions.UpdateDataSetEx(this, GetWebServiceUrl(webServiceUrl), databaseTable,
                                batchBuffer, previousBatchSent);
                        }
                        else
                        {
                            var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                            batchResponse = qlmService.UpdateDataSetExAsync(QlmWebServiceUtils.soapExtension, databaseTable, batchBuffer, previousBatchSent).Result.result;
                        }

                        ILicenseInfo responseLicenseInfo = new LicenseInfo();
                        var responseError = string.Empty;
                        // The first batch that fails stops the loop and returns false, so no later
                        // batch is sent.
                        if (ParseResults(batchResponse, ref responseLicenseInfo, ref responseError) == false)
                        {
                            errorMessage = errorMessage + responseError;

                            return false;
                        }

                        previousBatchSent = true;
                        success = true;

                        // Only files created by the split are deleted after a successful send; an
                        // unsplit original is never removed.
                        if (deleteBatchFiles)
                        {
                            try
                            {
                                File.Delete(batch);
                            }
                            catch
                            {
                                // ignore
                            }
                        }
                    }
                }
            }
        }
        catch (WebException webException)
        {
            // The connection message and the exception text are appended; the method then returns
            // whatever success held when the exception was thrown.
            errorMessage = errorMessage +
                string.Format(Resources.CannotConnectToMsmqWebService + webException.Message);
        }
        catch (AggregateException ex)
        {
            // Only this HResult triggers a resend of the whole file in one call; any other
            // AggregateException is swallowed and the current success value is returned.
            if (ex.HResult == -2146233088)
            {
                SendDataSetFile(webServiceUrl, dataSetFile, table, out string fileResponse);
                ILicenseInfo fileLicenseInfo = new LicenseInfo();
                var fileError = string.Empty;
                if (ParseResults(fileResponse, ref fileLicenseInfo, ref fileError))
                {
                    success = true;
                }
                else
                {
                    errorMessage = errorMessage + fileError;
                    success = false;
                }
            }
        }

        return success;
    }

    /// <summary>
    /// Returns the largest value of the key column, or -1 when the call, the parse or the
    /// conversion fails, or when no row comes back. Exceptions are logged with event id 610.
    /// </summary>
    private long FindRecordId(string webServiceUrl, string table, string key)
    {
        var maxPrimaryKeyValue = -1L;
        var query = string.Empty;

        try
        {
            query = string.Format("SELECT Max({0}) AS MaxPrimaryKeyValue FROM {1}", key, table);

            var dataSet = string.Empty;
            // A batch size of 1 is passed because the MAX query yields a single row; dataSet
            // receives the response XML by reference.
            string responseString = QlmLicenseWebServiceExtensions.GetDataSetEx(this, GetWebServiceUrl(webServiceUrl), wsUtils.EncryptData(table, wsUtils.CommunicationEncryptionKey, encryptionEncoding), query, 1, ref dataSet);

            ILicenseInfo responseLicenseInfo = new LicenseInfo();
            var responseError = string.Empty;
            if (ParseResults(responseString, ref responseLicenseInfo, ref responseError))
            {
                var ds = Utils.ConvertXmlToDataSet(dataSet);
                if (ds != null && ds.Tables.Count > 0)
                {
                    var dataTable = ds.Tables[0];
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        // The column name matches the alias given in the SELECT above.
                        maxPrimaryKeyValue = Convert.ToInt64(ds.Tables[0].Rows[0]["MaxPrimaryKeyValue"]);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            var responseMessage = string.Format("Error: -> Response: {0} Exception: {1}", query, ex.Message);
            QlmLicense.LogEvent((int)EventLogEntryType.Error, 610, "QlmLicenseLib Library Error", responseMessage);
        }

        return maxPrimaryKeyValue;
    }

    /// <summary>
    ///     Get a DataSet from the QlmWebService with the specified name using the already configured username and password in
    ///     this COM server.
    /// </summary>
    /// <param name="webServiceUrl"></param>
    /// <param name="tableName"></param>
    /// <param name="primaryKey"></param>
    /// <param name="batchSize">The batch size</param>
    /// <param name="query">The query to use in case the user wants to restrict the query to match certain criteria.</param>
    /// <param name="dataSet">The reference out parameter that will contain the dataset</param>
    /// <param name="errorMessage">The reference out parameter that will contain the error message in case the user call fails.</param>
    /// <returns></returns>
    public bool GetDataSetBatched(string webServiceUrl, string tableName, string primaryKey, int batchSize,
        string query, out string dataSet, out string errorMessage)
    {
        var result = false;
        errorMessage = string.Empty;
        dataSet = string.Empty;
        DataSet ds = null;
        long maxValue = 0;
        // The upper bound is fixed before paging starts, so rows whose key is above it when the
        // lookup runs are not fetched. If the lookup returns -1, every page asks for keys at or
        // below -1.
        var maxPrimaryKeyValue = FindRecordId(webServiceUrl, tableName, primaryKey);
        var maxBatchSize = batchSize;
        var retryWithoutBatches = false;
        var fn = string.Empty;

        try
        {
            do
            {
                fn = query;
                if (string.IsNullOrEmpty(fn))
                {
                    fn = string.Format("SELECT * FROM {0}", tableName);
                }

                // The constant condition lets each range filter start with AND, so a caller's
                // query is expected to carry no WHERE clause of its own.
                fn = fn + " WHERE 1 = 1";

                // Trace with max key 250 and batch size 100: the first query asks for key <= 250
                // and gets 100 rows ending at 100. The next asks for key > 100 and <= 250 and gets
                // rows ending at 200. The third gets 50 rows, fewer than 100, so maxValue becomes
                // -1 and the loop ends. The last row's key is taken as the next lower bound, so
                // pages must come back ordered by key.
                if (maxValue == 0)
                {
                    fn = fn + string.Format(" AND {0} <= {1} ", primaryKey, maxPrimaryKeyValue);
                }
                else
                {
                    fn = fn + string.Format(" AND {0} > {1} AND {0} <= {2}", primaryKey, maxValue, maxPrimaryKeyValue);
                    // Resetting here means that a page which sets no new bound leaves maxValue at
                    // 0, and the loop then ends.
                    maxValue = 0;
                }

                retryWithoutBatches = false;
                string responseString = QlmLicenseWebServiceExtensions.GetDataSetEx(this, GetWebServiceUrl(webServiceUrl), wsUtils.EncryptData(tableName, wsUtils.CommunicationEncryptionKey, encryptionEncoding), fn, maxBatchSize, ref dataSet);

                ILicenseInfo responseLicenseInfo = new LicenseInfo();
                // In a do-while, continue jumps to the loop condition; with maxValue reset to 0
                // and no retry flag, a failed parse ends paging, and the server's error text stays
                // in errorMessage.
                if (ParseResults(responseString, ref responseLicenseInfo, ref errorMessage) == false)
                {
                    continue;
                }

                // result becomes true once any response parses, even if it holds no rows.
                result = true;
                var batch = Utils.ConvertXmlToDataSet(dataSet);
                if (batch == null || batch.Tables.Count == 0)
                {
                    continue;
                }

                var dataTable = batch.Tables[0];
                if (dataTable == null || dataTable.Rows.Count == 0)
                {
                    continue;
                }

                var totalRows = batch.Tables[0].Rows.Count;
                // A batch size of -1 means an unbatched request, so no lower bound is taken from
                // this page.
                if (maxBatchSize != -1)
                {
                    var value = batch.Tables[0].Rows[totalRows - 1][primaryKey];
                    if (value != null)
                    {
                        try
                        {
                            // handle short value,
                            if (value.GetType().ToString() == "System.Int16")
                            {
                                maxValue = Convert.ToInt64(value);
                            }
                            else
                            {
                                maxValue = Convert.ToInt64(value);
                            }
                        }
                        catch
                        {
                            // If the last key cannot be converted to Int64, this page is discarded
                            // and the loop repeats once without batching. maxValue is still 0, so
                            // the retry asks again for every key up to the maximum.
                            maxBatchSize = -1;
                            retryWithoutBatches = true;
                            continue;
                        }
                    }
                }

                // The short-page test uses the caller's batchSize, not maxBatchSize, so it still
                // applies after a switch to unbatched mode.
                if (totalRows < batchSize)
                {
                    maxValue = -1;
                }

                if (ds == null)
                {
                    ds = batch;
                }
                else
                {
                    // Each later page is merged into the first page's DataSet, so the result keeps
                    // the first page's table definitions.
                    ds.Merge(batch);
                }
            } while (maxValue > 0 || retryWithoutBatches);

            if (ds != null)
            {
                // When no page was merged, dataSet keeps the raw XML of the last response instead
                // of a serialized set.
                dataSet = SerializeDataSet(ds);
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged with event id 615; result keeps the value it had already
            // reached.
            QlmLicense.LogEvent((int)EventLogEntryType.Error, 615, "QlmLicenseLib Library Error", ex.Message);
        }

        return result;
    }

    /// <summary>
    /// Serializes through an XmlSerializer for DataSet and decodes the buffered bytes as UTF-8. Any
    /// failure returns an empty string.
    /// </summary>
    private static string SerializeDataSet(DataSet ds)
    {
        try
        {
            using var stream = new MemoryStream();
            using var writer = new StreamWriter(stream);
            var serializer = new XmlSerializer(typeof(DataSet));
            serializer.Serialize(writer, ds);
            return Encoding.UTF8.GetString(stream.ToArray());
        }
        catch (Exception)
        {
            // ignored
        }

        return string.Empty;
    }

    /// <summary>
    /// Sends the whole file in one call as a fallback for UpdateDataSet. Files with the two
    /// recognised extensions are sent as raw bytes. Other files are read as UTF-8, decompressed,
    /// then compressed again with CompressData, so they use the same compression as the batch path.
    /// The service reply, or an error response built from a WebException, is returned through
    /// response.
    /// </summary>
    private bool SendDataSetFile(string webServiceUrl, string dataSetFile, string table, out string response)
    {
        var success = false;
        response = string.Empty;

        if (File.Exists(dataSetFile) == false)
        {
            throw new ApplicationException($"Could not find the DataSet file '{dataSetFile}' to update.");
        }

        byte[] dataSetBuffer = null;
        var extension = Path.GetExtension(dataSetFile).ToLower();
        if (extension is Utils.asmx or Utils.ashx)
        {
            dataSetBuffer = File.ReadAllBytes(dataSetFile);
        }
        else
        {
            var content = File.ReadAllText(dataSetFile, Encoding.UTF8).DecompressString();
            dataSetBuffer = PelreBex.IsMiscPT.CompressData(content);
        }

        try
        {
            var databaseTable = wsUtils.EncryptData(table,
                wsUtils.CommunicationEncryptionKey, encryptionEncoding);

            if (UseNetCoreServer(webServiceUrl))
            {
                response = QlmLicenseWebServiceExtensions.UpdateDataSet(this, GetWebServiceUrl(webServiceUrl), databaseTable, dataSetBuffer);
            }
            else
            {
                var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);
                response = qlmService.UpdateDataSetAsync(QlmWebServiceUtils.soapExtension, databaseTable, dataSetBuffer).Result.result;
            }
        }
        catch (WebException webException)
        {
            // ConstructErrorResponse turns the connection failure into response text, so callers
            // parse it like any other reply.
            response = ConstructErrorResponse(Resources.CannotConnectToMsmqWebService, webException, webServiceUrl);
        }

        return success;
    }

    /// <summary>
    /// Shows the nag dialog and refreshes the online license before querying the EmailLogs table
    /// with an empty filter. A WebException is swallowed and leaves the data empty. CustomerID is
    /// set as the first table's primary key, and failures there are logged with event id 585.
    /// </summary>
    public DataSet GetCustomerEmails(string webServiceUrl)
    {
        DisplayNagDialog();
        RefreshOnlineLicense(webServiceUrl);

        var dataSetData = string.Empty;
        DataSet dataSet = null;

        try
        {
            var tableName = "EmailLogs";
            var databaseTable = wsUtils.EncryptData(tableName,
                wsUtils.CommunicationEncryptionKey, encryptionEncoding);
            var passphrase = string.Empty;
            if (UseNetCoreServer(webServiceUrl))
            {
                QlmLicenseWebServiceExtensions.GetCustomerEmails(this, GetWebServiceUrl(webServiceUrl), databaseTable, passphrase, ref dataSetData);
            }
            else
            {
                var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                var request = new QlmAspService.GetCustomersEmailsRequest()
                {
                    QlmSoapHeader = QlmWebServiceUtils.soapExtension,
                    eTable = databaseTable,
                    filter = passphrase
                };
                var qlmServiceResponse = qlmService.GetCustomersEmailsAsync(request).Result;
                dataSetData = qlmServiceResponse.dataSet;
            }
        }
        catch (WebException)
        {
        }

        dataSet = Utils.ConvertXmlToDataSet(dataSetData);
        if (dataSet != null)
        {
            try
            {
                // Setting a primary key lets callers find rows by key and lets Merge match rows;
                // it throws if the table or the column is missing, which the catch logs.
                DataColumn[] keys = new DataColumn[1];
                keys[0] = dataSet.Tables[0].Columns["CustomerID"];
                dataSet.Tables[0].PrimaryKey = keys;
            }
            catch (Exception ex)
            {
                QlmLicense.LogEvent((int)EventLogEntryType.Error, 585, "QlmLicenseLib Library Error", string.Format("This error is related to DataSetPrimaryKey.  Exception: {0}", ex.Message));
            }
        }

        return dataSet;
    }

    /// <summary>
    /// Only the field name is encrypted; the operator and the value are sent as given. response
    /// holds the server result or a constructed connection error. ModelName becomes the first
    /// table's primary key, and failures are logged with event id 585.
    /// </summary>
    public DataSet GetCustomersInfo(string webServiceUrl, string fieldName, string fieldOperator, string fieldValue,
        out string response)
    {
        response = string.Empty;

        DisplayNagDialog();
        RefreshOnlineLicense(webServiceUrl);

        var dataSetData = string.Empty;
        DataSet dataSet = null;

        try
        {
            var databaseFieldName = wsUtils.EncryptData(fieldName,
                wsUtils.CommunicationEncryptionKey, encryptionEncoding);
            if (UseNetCoreServer(webServiceUrl))
            {
                response = QlmLicenseWebServiceExtensions.GetCustomersInfo(this, GetWebServiceUrl(webServiceUrl), databaseFieldName, fieldOperator, fieldValue, ref dataSetData);
            }
            else
            {
                var qlmService = CreateServiceClient(webServiceUrl, GUID, enableSoapExtension);

                var request = new QlmAspService.GetCustomersInfoRequest()
                {
                    QlmSoapHeader = QlmWebServiceUtils.soapExtension,
                    eFieldName = databaseFieldName,
                    fieldOperator = fieldOperator,
                    fieldValue = fieldValue,
                    dataSet = dataSetData
                };
                var qlmServiceResponse = qlmService.GetCustomersInfoAsync(request).Result;
                response = qlmServiceResponse.result;
                dataSetData = qlmServiceResponse.dataSet;
            }
        }
        catch (WebException webException)
        {
            response = ConstructErrorResponse(Resources.CannotConnectToMsmqWebService, webException, webServiceUrl);
        }

        // The conversion runs even after a WebException, when dataSetData is still empty, so the
        // return value then depends on how Utils.ConvertXmlToDataSet handles empty input.
        dataSet = Utils.ConvertXmlToDataSet(dataSetData);
        if (dataSet != null)
        {
            try
            {
                DataColumn[] keys = new DataColumn[1];
                keys[0] = dataSet.Tables[0].Columns["ModelName"];
                dataSet.Tables[0].PrimaryKey = keys;
            }
            catch (Exception ex)
            {
                QlmLicense.LogEvent((int)EventLogEntryType.Error, 585, "QlmLicenseLib Library Error", string.Format("This error is related to DataSetPrimaryKey.  Exception: {0}", ex.Message));
            }
        }

        return dataSet;
    }
}
