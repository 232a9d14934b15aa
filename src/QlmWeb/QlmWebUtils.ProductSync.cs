/*
 * Synchronizes product definitions between a local products file and a license server, optionally
 * through user prompts. SynchronizeWithServer asks the server how the file compares to the copy it
 * holds, using the file's last-write time as the local sync stamp. It then picks upload or
 * download, either as forced by the caller or from the server's answer and the prompts. Uploads
 * send the file's XML, with any queries file appended. Downloads go through DownloadProduct, which
 * saves the server XML and calls MergeProductFile to fold the previously loaded products back in.
 * All steps share the global QlmApp.productMgr, which is saved and reloaded along the way.
 */
using PelreBex;
using QlmControls;
using QlmLicenseLib;
using QlmServerUtils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace QlmWeb
{
    public partial class QlmWebUtils
    {
        /// <summary>
        /// Synchronizes license key and products. 
        /// This uploads local products to the server or downloads server products, depending on the synchronization status reported by the server.
        /// </summary>
        /// <param name="parentWnd">If specified, parent wnd to use as a parent wnd for MessageBox calls. Could be null.</param>
        /// <param name="synchronizeProducts">If set to 'NeedsUpload', forces product upload, if set to 'NeedsDownload' forces product download, if set to 'Synchronized' doesn't attempt product synchronization, if set to 'Undefined' or 'PromptDownload' determines synchronization type automatically</param>
        /// <param name="displayResults">If true, the user is prompted before products are uploaded or downloaded</param>
        public ProductsSynchronization SynchronizeWithServer(WebServiceProfile wsp, ref DateTime dtLastSynchronization, Control parentWnd, ProductsSynchronization synchronizeProducts, bool displayResults, bool uploadQueries, QlmApp.EProductOverwriteOptions overwrite, out Version serverVersion)
        {
            // The products file's last-write time is the local sync stamp; the server compares it
            // with its own, and the caller receives it through dtLastSynchronization after an
            // upload.
            DateTime dtLocalLastSynchronization;
            ProductsSynchronization productSyncServ;
            // Returned as is when neither feature is enabled; otherwise it first mirrors the
            // server's answer and is replaced by NeedsUpload or NeedsDownload only after a
            // successful transfer.
            ProductsSynchronization serverState = ProductsSynchronization.Undefined;
            serverVersion = new Version(0, 0);
            bool supportedServer = false;
            // With neither feature enabled there is nothing to sync, so the result is Undefined
            // and serverVersion stays 0.0.
            if (!QlmApp.qlmProEnabled && !QlmApp.qlmDocProtectionEnabled)
                return serverState;

            try
            {
                // If the file does not exist, .NET returns a fixed early placeholder time here
                // rather than throwing.
                dtLocalLastSynchronization = File.GetLastWriteTime(wsp.ProductsFile);
                productSyncServ = DataConnection.GetProductsState(wsp, dtLocalLastSynchronization, out serverVersion);
                TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(531438), productSyncServ), 405, "IsProIdentity");

                // The products-file version check runs only against a supported server.
                if (IsServerVersionSupported(serverVersion))
                {
                    supportedServer = true;
                    TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(531334)), 410, "IsProIdentity");
                    Version productsVersion = QlmApp.productMgr.GetProductFileVersion(wsp.ProductsFile);
                    Version minProductsVersion = new Version(2, 1);
                    TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(531238), productsVersion), 415, "IsProIdentity");
                    // A null or too-old file version forces an upload, overriding the server's
                    // answer; for example, a file at 2.0 is below 2.1, so productSyncServ becomes
                    // NeedsUpload.
                    if (productsVersion == null || productsVersion < minProductsVersion)
                    {
                        string errorMsg = string.Empty;
                        if (DataConnection.DatabaseNeedsUpgrade(wsp, ref errorMsg))
                        {
                            // The database upgrade runs only when the server reports that one is
                            // needed; either way, the upload is forced below.
                            DataConnection.UpgradeDatabase(wsp.Url, ERepairOptions.NoRepair, ref errorMsg);
                        }
                        productSyncServ = ProductsSynchronization.NeedsUpload;
                        TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(530638)), 420, "IsProIdentity");
                    }
                }
                else
                {
                    TelroNex.m_evtLog.WriteInformation(string.Format(StringTable.GetString2(530543)), 425, "IsProIdentity");
                }

                serverState = productSyncServ;
                // Automatic choice happens only for Undefined or PromptDownload; a caller-forced
                // NeedsUpload, NeedsDownload or Synchronized skips this block and is used
                // directly.
                if (synchronizeProducts == ProductsSynchronization.Undefined || synchronizeProducts == ProductsSynchronization.PromptDownload)
                {
                    // PromptDownload never leads to an upload, even when the server asks for one;
                    // it falls through to the download branch.
                    if (productSyncServ == ProductsSynchronization.NeedsUpload && synchronizeProducts != ProductsSynchronization.PromptDownload)
                    {
                        // When no upload is needed, marking the state Synchronized keeps both
                        // transfer blocks below from running.
                        if (IsUploadRequired(wsp, StringTable.GetString2(530913)))
                        {
                            if (displayResults)
                            {
                                string uploadMsg = string.Format(WebResources.PromptUploadProducts, wsp.Name);
                                // The user's choice replaces the caller's overwrite option;
                                // declining leaves synchronizeProducts as Undefined or
                                // PromptDownload, so nothing is transferred.
                                if (PromptUploadProductsToServer(uploadMsg, out overwrite))
                                    synchronizeProducts = ProductsSynchronization.NeedsUpload;
                            }
                            else
                            {
                                // Without prompting, the upload uses the overwrite option passed
                                // in by the caller.
                                synchronizeProducts = ProductsSynchronization.NeedsUpload;
                            }
                        }
                        else
                        {
                            synchronizeProducts = ProductsSynchronization.Synchronized;
                        }
                    }
                    else if (productSyncServ == ProductsSynchronization.NeedsDownload || synchronizeProducts == ProductsSynchronization.PromptDownload)
                    {
                        if (displayResults)
                        {
                            string downloadMsg = string.Format(WebResources.PromptDownloadProducts, wsp.Name);
                            // As with upload, declining leaves the state unmatched by either
                            // transfer block, and accepting sets overwrite from the chosen button.
                            if (PromptDownloadProductsFromServer(downloadMsg, out overwrite))
                                synchronizeProducts = ProductsSynchronization.NeedsDownload;
                        }
                        else
                        {
                            synchronizeProducts = ProductsSynchronization.NeedsDownload;
                        }
                    }
                }

                // either both products/licenses are in sync or we are here about to do a download/upload/conflict resolution
                if (synchronizeProducts == ProductsSynchronization.NeedsUpload && productSyncServ == ProductsSynchronization.NeedsDownload)
                {
                    // both local and server products have been changed, ask the user whether to upload anyway
                    string msg = string.Format(WebResources.ProductsModifiedOnBothSides);
                    // This conflict can only arise when the caller forced NeedsUpload: on the
                    // automatic path, a server answer of NeedsDownload always leads to the
                    // download branch.
                    Size sizeBtnWithImg = TelroNex.ScaleSize(TelroNex.GetScaleFactor(TelroNex.MainForm), new Size(425, 200));
                    QlmMessageBox qlmMsgBox = new QlmMessageBox(TelroNex.PRODUCT_NAME, msg, 2, sizeBtnWithImg);
                    qlmMsgBox.Button1Text = WebResources.UploadProducts;
                    qlmMsgBox.Button2Text = WebResources.Cancel;
                    // Only a No result cancels the upload; any other dialog result keeps
                    // NeedsUpload.
                    if (qlmMsgBox.ShowDialog(parentWnd) == DialogResult.No)
                    {
                        synchronizeProducts = ProductsSynchronization.Undefined;
                    }
                }

                // if local product is the most recent, upload it to the server
                if (synchronizeProducts == ProductsSynchronization.NeedsUpload)
                {
                    // Without a products file nothing is uploaded, and the caller's
                    // dtLastSynchronization is left unchanged.
                    if (File.Exists(wsp.ProductsFile))
                    {
                        // Writing the in-memory products first makes the uploaded XML match the
                        // current state; this also moves the file's write time.
                        QlmApp.productMgr.Save(wsp.ProductsFile, ClassName);
                        // Connectivity is checked only when the store was modified; if the ping
                        // fails and the user answers No, the method returns Undefined without
                        // touching the caller's timestamp.
                        if (IsProductStoreModified(QlmApp.productMgr))
                        {
                            if (!CreateLicense(wsp).Ping(wsp.Url, out _, out _))
                            {
                                // A hidden topmost form owns the message box so it appears in
                                // front of other windows.
                                Form topForm = new Form();
                                topForm.TopMost = true;
                                topForm.StartPosition = FormStartPosition.CenterScreen;
                                if (MessageBox.Show(topForm, "Product not found.\nWould you like to try and upload(Yes) after copying the file named: Archives.qlm to the application directory?", TelroNex.PRODUCT_NAME, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                {
                                    return ProductsSynchronization.Undefined;
                                }
                            }
                        }

                        // Read again because the Save above changed the write time; this value is
                        // sent with the upload and handed back to the caller.
                        dtLocalLastSynchronization = File.GetLastWriteTime(wsp.ProductsFile);
                        XmlDocument qlmProductsQuery = new XmlDocument();
                        // PreserveWhitespace keeps the file's original formatting in the uploaded
                        // XML.
                        qlmProductsQuery.PreserveWhitespace = true;
                        qlmProductsQuery.Load(wsp.ProductsFile);
                        if (uploadQueries)
                        {
                            if (!string.IsNullOrEmpty(wsp.QueriesFile))
                            {
                                // upload queries from queries file
                                try
                                {
                                    XmlDocument msgsFromFile = new XmlDocument();
                                    msgsFromFile.PreserveWhitespace = true;
                                    msgsFromFile.Load(wsp.QueriesFile);
                                    // A node from one XmlDocument cannot be appended to another
                                    // directly, so ImportNode makes a deep copy owned by the
                                    // products document first.
                                    XmlNode child = qlmProductsQuery.ImportNode(msgsFromFile.DocumentElement, true);
                                    // Any failure while reading or appending the queries file is
                                    // swallowed, and the upload goes ahead with products only.
                                    qlmProductsQuery.DocumentElement.AppendChild(child);
                                }
                                catch
                                {
                                }
                            }
                        }

                        string xmlQueryStr = qlmProductsQuery.OuterXml;
                        if (UploadProducts(wsp, xmlQueryStr, dtLocalLastSynchronization, parentWnd, displayResults, overwrite))
                        {
                            // After a successful upload, the local products are updated with the
                            // same timestamp the server received, and the result reports that an
                            // upload took place.
                            QlmApp.productMgr.UpdateLocalProducts(wsp.ProductsFile, overwrite, dtLocalLastSynchronization);
                            serverState = ProductsSynchronization.NeedsUpload;
                        }

                        // The caller's last-sync time advances even when UploadProducts fails.
                        dtLastSynchronization = dtLocalLastSynchronization;
                    }
                }

                // otherwise download product from the server
                if (synchronizeProducts == ProductsSynchronization.NeedsDownload)
                {
                    string msg2 = string.Empty;
                    int numUpdates;
                    // When the products folder is absent, the profile manager is saved before the
                    // download writes into it.
                    if (!Directory.Exists(Path.GetDirectoryName(wsp.ProductsFile)))
                    {
                        if (profileManager.Save())
                        {
                            profileManager.Save();
                        }
                    }
                    // The results form only collects messages from DownloadProduct here; it is
                    // never shown and is disposed afterwards.
                    ResultsFrm resultsFrm = new ResultsFrm();
                    // overwrite may have been replaced by the user's choice in the download prompt
                    // above.
                    if (DownloadProduct(wsp.Url, wsp.AdminEncryptionKey, wsp.ProductsFile, true, overwrite, resultsFrm, ref msg2, out numUpdates))
                    {
                        serverState = ProductsSynchronization.NeedsDownload;
                    }

                    resultsFrm.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The error is shown and logged, then rethrown, so callers must handle exceptions
                // from this method.
                ShowMessageBox(parentForm, ex.Message, TelroNex.PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                TelroNex.m_evtLog.WriteException(ex, "Unhandled exception", 150, "IsProIdentity");
                throw ex;
            }

            // Undefined means the features are disabled or the sync was cancelled; a server state
            // means no transfer happened; NeedsUpload or NeedsDownload means that transfer
            // succeeded.
            return serverState;
        }

        /// <summary>
        /// Shows a three-button dialog: button 1 accepts with OverwriteAndDiscard, button 2 accepts
        /// with DoNotOverwrite, and anything else returns false.
        /// </summary>
        public bool PromptUploadProductsToServer(string msg, out QlmApp.EProductOverwriteOptions overwrite)
        {
            // The out parameter must be assigned on every path, so a cancel still leaves
            // OverwriteAndDiscard; callers act on it only when the method returns true.
            overwrite = QlmApp.EProductOverwriteOptions.OverwriteAndDiscard;
            Size sizeBtnWithImg = TelroNex.ScaleSize(TelroNex.GetScaleFactor(TelroNex.MainForm), new Size(510, 250));
            QlmMessageBox qlmMsgBox = new QlmMessageBox(TelroNex.PRODUCT_NAME, msg, 3, sizeBtnWithImg);
            qlmMsgBox.Button1Text = StringTable.GetString2(535331);
            qlmMsgBox.Button2Text = StringTable.GetString2(535397);
            qlmMsgBox.Button3Text = WebResources.Cancel;
            qlmMsgBox.ShowDialog(parentForm);
            // SelectedButton is compared against 1-based positions matching Button1Text through
            // Button3Text.
            if (qlmMsgBox.SelectedButton == 1)
            {
                overwrite = QlmApp.EProductOverwriteOptions.OverwriteAndDiscard;
                return true;
            }

            if (qlmMsgBox.SelectedButton == 2)
            {
                overwrite = QlmApp.EProductOverwriteOptions.DoNotOverwrite;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows a four-button dialog mapping buttons 1, 2 and 3 to Overwrite, OverwriteAndDiscard
        /// and DoNotOverwrite; button 4 or closing the dialog returns false.
        /// </summary>
        public bool PromptDownloadProductsFromServer(string msg, out QlmApp.EProductOverwriteOptions overwrite)
        {
            bool accepted = false;
            overwrite = QlmApp.EProductOverwriteOptions.OverwriteAndDiscard;
            Size sizeBtnWithImg = TelroNex.ScaleSize(TelroNex.GetScaleFactor(TelroNex.MainForm), new Size(510, 260));
            QlmMessageBox qlmMsgBox = new QlmMessageBox(TelroNex.PRODUCT_NAME, msg, 4, sizeBtnWithImg);
            qlmMsgBox.Button1Text = StringTable.GetString2(535298);
            qlmMsgBox.Button2Text = StringTable.GetString2(534780);
            qlmMsgBox.Button3Text = StringTable.GetString2(534750);
            qlmMsgBox.Button4Text = WebResources.Cancel;
            qlmMsgBox.ShowDialog(parentForm);
            if (qlmMsgBox.SelectedButton == 1)
            {
                overwrite = QlmApp.EProductOverwriteOptions.Overwrite;
                accepted = true;
            }
            else if (qlmMsgBox.SelectedButton == 2)
            {
                overwrite = QlmApp.EProductOverwriteOptions.OverwriteAndDiscard;
                accepted = true;
            }
            else if (qlmMsgBox.SelectedButton == 3)
            {
                overwrite = QlmApp.EProductOverwriteOptions.DoNotOverwrite;
                accepted = true;
            }

            return accepted;
        }

        /// <summary>
        /// Saves the current products, downloads the server XML, and parses the server's response;
        /// on success it saves the XML, optionally merges local products back in, and stamps the
        /// file with the server's time. Its outcome is written as entries into resultsFrm.
        /// </summary>
        public bool DownloadProduct(string webServiceUrl, string adminEncryptionKey, string filename, bool loadAfterDownload, QlmApp.EProductOverwriteOptions overwrite, ResultsFrm resultsFrm, ref string errorMessage, out int numUpdatedProducts)
        {
            bool downloadSuccess = false;
            numUpdatedProducts = 0;
            try
            {
                QlmLicense license = DataConnection.GetLicenseObject();
                string productsXml = string.Empty, response = string.Empty;
                // Writes the in-memory products to filename before the download.
                downloadSuccess = QlmApp.productMgr.Save(filename, ClassName);
                // Filled in through the ref argument by DownloadProducts; later it becomes the
                // file's write time, so the next GetProductsState compares against the server's
                // own timestamp.
                DateTime dtLicenseLastModified = DateTime.MinValue;
                license.DownloadProducts(webServiceUrl, ref dtLicenseLastModified, ref productsXml, out response);
                ILicenseInfo info = new LicenseInfo();
                string errMsg = string.Empty;
                // The downloaded XML is saved only when the server response parses as a success.
                if (license.ParseResults(response, ref info, ref errMsg) == true)
                {
                    downloadSuccess = SaveDownloadedProducts(filename, productsXml);
                    // if download product succeeds then we load/merge the product
                    if (downloadSuccess)
                    {
                        if (loadAfterDownload)
                            MergeProductFile(filename, StringTable.GetString2(534633), overwrite, out numUpdatedProducts);
                        try
                        {
                            // set file times appropriately
                            new FileInfo(filename).LastWriteTime = dtLicenseLastModified;
                        }
                        catch (Exception ex)
                        {
                            errorMessage = string.Format(StringTable.GetString2(534593), filename, ex.Message);
                            TelroNex.WriteException(ex, errorMessage, 430, StringTable.GetString2(534980));
                        }
                    }
                }
                else
                {
                    // errorMessage receives the parse error text from ParseResults.
                    errorMessage = errMsg; // reuse the GetCurrentLicense error
                }

                // present results
                if (!downloadSuccess)
                {
                    // The error entry carries errMsg, the text produced by ParseResults.
                    resultsFrm.ResultDataMgr.AddItem(errMsg, QlmLicenseLib.ResultData.EItemType.Error);
                }
                else if (numUpdatedProducts == 0 && loadAfterDownload == true)
                {
                    // The "none updated" message appears only when a merge ran; without
                    // loadAfterDownload the count stays 0 and the else branch reports the save
                    // instead.
                    resultsFrm.ResultDataMgr.AddItem(WebResources.NoProductsUpdated, QlmLicenseLib.ResultData.EItemType.Information);
                }
                else
                {
                    // Reports updated against total, e.g. 3 updated out of 10 products now held by
                    // productMgr after the merge.
                    string msg = string.Format(WebResources.ProductsUpdated, numUpdatedProducts, QlmApp.productMgr.Products.Count);
                    resultsFrm.ResultDataMgr.AddItem(msg, QlmLicenseLib.ResultData.EItemType.Information);
                    msg = string.Format(WebResources.ProductsSavedTo, filename);
                    resultsFrm.ResultDataMgr.AddItem(msg, QlmLicenseLib.ResultData.EItemType.Information);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown; they are recorded in errorMessage, logged and added
                // to the results.
                errorMessage = string.Format(StringTable.GetString2(534915), filename, ex.Message);
                TelroNex.WriteException(ex, errorMessage, 20, StringTable.GetString2(534980));
                resultsFrm.ResultDataMgr.AddItem(errorMessage, QlmLicenseLib.ResultData.EItemType.Error);
            }
            return downloadSuccess;
        }

        /// <summary>
        /// Loads the downloaded product file and merges the previously loaded local products into it.
        /// </summary>
        private void MergeProductFile(string filename, string initiator, QlmApp.EProductOverwriteOptions overwrite, out int numUpdatedProducts)
        {
            // Snapshots the in-memory products, loads the downloaded file into the global manager,
            // then adds back or substitutes local products according to overwrite;
            // numUpdatedProducts counts server additions plus matched or re-added products.
            numUpdatedProducts = 0;
            // The copy must be taken before Load, which replaces the manager's product set.
            QlmProductMgr localProducts = new QlmProductMgr(QlmApp.productMgr, false);
            QlmApp.productMgr.Load(filename);
            bool needsSave = false;
            // With no local products, or with OverwriteAndDiscard, the server set is kept as is;
            // e.g. 5 server products give a count of 5 and nothing is saved.
            if (localProducts.Products.Count == 0 || overwrite == QlmApp.EProductOverwriteOptions.OverwriteAndDiscard)
            {
                numUpdatedProducts = QlmApp.productMgr.Products.Count;
            }
            else
            {
                // check added products
                int addedProducts = QlmApp.productMgr.Products.Count - localProducts.Products.Count;
                if (addedProducts > 0)
                    numUpdatedProducts += addedProducts;

                List<QlmProduct> replaceList = new List<QlmProduct>();
                foreach (QlmProduct localProduct in localProducts.Products.Values)
                {
                    // Local and server products are matched by name plus major and minor version.
                    QlmProduct serverProduct = QlmApp.productMgr.FindProduct(localProduct.Name, localProduct.MajorVersion, localProduct.MinorVersion);
                    if (serverProduct == null)
                    {
                        // product only exists locally
                        if (localProduct.Status != QlmProduct.EProductStatus.Valid)
                            continue;
                        QlmApp.productMgr.AddProduct(localProduct);
                        numUpdatedProducts++;
                        needsSave = true;
                        continue;
                    }

                    // version is more up to date locally
                    if (serverProduct.ModifiedDate < localProduct.ModifiedDate)
                    {
                        if (overwrite != QlmApp.EProductOverwriteOptions.Overwrite)
                            continue;
                        replaceList.Add(localProduct);
                        numUpdatedProducts++;
                        needsSave = true;
                        continue;
                    }

                    // Matched products whose server copy is as new or newer are counted too; e.g.
                    // 7 server and 5 matching local products, all older locally, give 2 + 5 = 7.
                    numUpdatedProducts++;
                }

                // replace the server products with the newer local ones
                foreach (QlmProduct localProduct in replaceList)
                {
                    // Each newer local product replaces the server entry with the same name and
                    // version.
                    QlmProduct serverProduct = QlmApp.productMgr.FindProduct(localProduct.Name, localProduct.MajorVersion, localProduct.MinorVersion);
                    QlmApp.productMgr.RemoveProduct(serverProduct);
                    QlmApp.productMgr.AddProduct(localProduct);
                }
            }

            // The file is rewritten only when local products were added or substituted; otherwise
            // it already holds the downloaded set, and the update notification is raised directly.
            if (needsSave)
            {
                QlmApp.productMgr.Save(filename, initiator);
                return;
            }

            QlmProductMgr.ProductsUpdated(filename, string.Empty, string.Empty, initiator);
        }
    }
}
