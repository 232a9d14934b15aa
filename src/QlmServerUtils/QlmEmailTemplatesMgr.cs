/*
 * Manages the HTML email templates used to send license emails. It loads them from a folder,
 * copies them between folders, the database and System.IO.Packaging archives held in files or byte
 * arrays, and reads or writes the subject and modified date kept in each template's head.
 * EmailAuthorizationCode and EmailOrderInformation call LoadTemplate, then ParseTemplate to cut
 * out the repeated item section, then ParseAndReplaceEmail to render one item per license key and
 * fill the other %Column% placeholders. The shared QlmContext supplies the connection string for
 * table adapters and the HTTP context that names the caller in log entries.
 */
namespace QlmServerUtils;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Text;
using HtmlAgilityPack;
using PelreBex;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using static QlmServerUtils.QlmApp;
using QlmSvcLib;

/// <summary>
/// Summary description for QlmEmailTemplatesMgr
/// </summary>
public class QlmEmailTemplatesMgr
{
    /// <summary>
    /// Appended to bare template names when they are looked up in the database, and stripped from
    /// names returned by GetEmailTemplatesName. Comparisons with it ignore case.
    /// </summary>
    const string EmailTemplateExtension = ".html";
    private const string qlmEmailTemplatesMgrObject = "QlmEmailTemplatesMgr";
    /// <summary>
    /// Marker that appears twice in a template to enclose the per-item section. ParseTemplate keeps
    /// one copy as the insertion point, and ParseAndReplaceEmail replaces that copy with the
    /// rendered items.
    /// </summary>
    private const string emailTemplateItemVariable = "%ItemTemplate%";
    /// <summary>
    /// Used by DeconstructEmail when the body has no table marker. Text before the start marker is
    /// the header, text between the markers is the content, and text after the end marker is the
    /// footer.
    /// </summary>
    private const string ContentStartToken = "***qlm_content_start***";
    private const string ContentEndToken = "***qlm_content_end***";
    /// <summary>
    /// DeconstructEmail looks for TableStartToken first and falls back to TableToken only when the
    /// start form is absent.
    /// </summary>
    private const string TableToken = "***qlm_table***";
    private const string TableStartToken = "***qlm_table_start***";
    private QlmServerPropertyMgr m_serverPropertyMgr;
    private QlmServerHelper.QlmContext m_QlmContext;
    /// <summary>
    /// Bit mask tested by WriteEventLog: an event is written only when every bit of its type's
    /// value is also set here. Both email methods overwrite it with the caller's level, so later
    /// logging from the same instance follows the last level given.
    /// </summary>
    int m_LoggingLevel = 3;
    List<QlmEmailTemplate> m_emailTemplates = new List<QlmEmailTemplate>();
    /// <summary>
    /// Format applied to DateTime columns in ReplaceVariables. The constructor replaces it only
    /// with a non-empty value.
    /// </summary>
    string m_emailDateFormat = "yyyy-MM-dd";
    /// <summary>
    /// Replacement for commas and semicolons in the EnabledFeatures value. While it is empty,
    /// ReplaceVariables trims trailing separators instead.
    /// </summary>
    string m_featuresSeparator = "";

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="qlmContext"></param>
    public QlmEmailTemplatesMgr(QlmServerHelper.QlmContext qlmContext, string cek, string emailDateFormat)
    {
        // cek is passed straight to the property manager, which later supplies the SMTP settings
        // and the license key format options.
        m_serverPropertyMgr = new QlmServerPropertyMgr(qlmContext, cek);
        m_QlmContext = qlmContext;
        // A null or empty format keeps the default, so dates still render as year-month-day.
        if (!string.IsNullOrEmpty(emailDateFormat))
        {
            m_emailDateFormat = emailDateFormat;
        }
    }

    /// <summary>
    /// Load email templates from the emailTemplatesFolder. It loads
    /// all html files.
    /// </summary>
    /// <param name="emailTemplatesFolder"></param>
    public void LoadEmailTemplates(string emailTemplatesFolder)
    {
        string subjectFile = string.Empty;
        // Clearing first means that a missing or unreadable folder leaves an empty list, not the
        // templates from an earlier load.
        m_emailTemplates.Clear();
        try
        {
            // A folder that does not exist is not an error. The method simply ends with no
            // templates.
            if (Directory.Exists(emailTemplatesFolder))
            {
                DirectoryInfo d = new DirectoryInfo(emailTemplatesFolder);
                FileInfo[] Files = d.GetFiles("*.html"); //Getting html files

                if (Files != null)
                {
                    foreach (FileInfo file in Files)
                    {
                        // Each file gets its own try, so one unreadable file is logged and skipped
                        // while the rest still load.
                        try
                        {
                            QlmEmailTemplate qlmTemplate = new QlmEmailTemplate();
                            qlmTemplate.Filename = file.FullName;
                            qlmTemplate.Name = Path.GetFileNameWithoutExtension(file.FullName);
                            // The subject comes from a sibling file with the same base name and a
                            // .subject extension; for example, welcome.html pairs with
                            // welcome.subject. Without that file, Subject keeps its default value.
                            subjectFile = Path.Combine(file.DirectoryName, qlmTemplate.Name + ".subject");
                            if (File.Exists(subjectFile))
                            {
                                using (StreamReader subjectReader = File.OpenText(subjectFile))
                                {
                                    qlmTemplate.Subject = subjectReader.ReadToEnd();
                                }
                            }

                            using (StreamReader contentReader = File.OpenText(file.FullName))
                            {
                                qlmTemplate.HtmlContent = contentReader.ReadToEnd();
                            }
                            m_emailTemplates.Add(qlmTemplate);
                        }
                        catch (Exception ex)
                        {
                            TelroNex.WriteException(ex, qlmEmailTemplatesMgrObject, 10, string.Empty);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, qlmEmailTemplatesMgrObject, 5, string.Empty);
        }
    }

    /// <summary>
    /// Package email templates to a file.
    /// </summary>
    /// <param name="packagePath"></param>
    /// <param name="folder"></param>
    /// <returns></returns>
    public bool PackageEmailTemplates(string packagePath, string folder)
    {
        bool result = false;
        try
        {
            // FileMode.Create replaces any package already at packagePath, so the result holds
            // only the html files found now.
            using (Package package = Package.Open(packagePath, FileMode.Create))
            {
                // Only the top level of the folder is searched. Subject files and subfolders are
                // not packaged.
                string[] files = Directory.GetFiles(folder, "*.html");
                for (int i = 0; i < files.Length; i++)
                {
                    //add the file into the package
                    string file = files[i];
                    try
                    {
                        // The part URI is built from the file name alone, which is all the
                        // unpacking keeps, so an absolute folder gives a valid relative URI.
                        Uri uriFile = PackUriHelper.CreatePartUri(new Uri(Path.GetFileName(file), UriKind.Relative));
                        // Each part also gets a package-level relationship below. The unpacking
                        // methods therefore see one part per template plus relationship parts,
                        // which they skip by content type.
                        PackagePart partFile = package.CreatePart(uriFile, "plain/text", CompressionOption.Normal);
                        using (FileStream fileToSaveAsStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                        {
                            CopyStream(fileToSaveAsStream, partFile.GetStream());
                        }
                        package.CreateRelationship(partFile.Uri, TargetMode.Internal, "http://schemas.microsoft.com/opc/2006/sample/html");
                    }
                    catch (Exception ex)
                    {
                        TelroNex.WriteException(ex, "html_and_json", 20, "PackageEmailTemplates(string packagePath, string folder)");
                    }
                }
                // Set once the loop finishes, even if some files failed inside it. The result is
                // false only when the package cannot be created or the folder cannot be listed.
                result = true;
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "html_and_json", 15, "PackageEmailTemplates(string packagePath, string folder)");
        }

        return result;
    }

    /// <summary>
    /// Package email templates stored in the database to a byte array.
    /// </summary>
    /// <param name="emailTemplates"></param>
    /// <returns></returns>
    public bool PackageEmailTemplates(ref byte[] emailTemplates)
    {
        bool result = false;
        try
        {
            QlmSvcLib.EmailTemplatesDsTableAdapters.EmailTemplatesTableAdapter emailTemplatesTA = new QlmSvcLib.EmailTemplatesDsTableAdapters.EmailTemplatesTableAdapter();
            // The adapter keeps its default connection unless the context carries a non-empty
            // connection string. The other database methods follow the same pattern.
            if (m_QlmContext != null)
            {
                if (!string.IsNullOrEmpty(m_QlmContext.ConnectionString))
                {
                    emailTemplatesTA.Connection.ConnectionString = m_QlmContext.ConnectionString;
                }
            }

            using (MemoryStream memoryStreamForPackage = new MemoryStream())
            {
                using (Package package = Package.Open(memoryStreamForPackage, FileMode.Create))
                {
                    foreach (QlmSvcLib.EmailTemplatesDs.EmailTemplatesRow emailTemplate in emailTemplatesTA.GetData().Rows)
                    {
                        try
                        {
                            // The part name comes from the stored name column. A row named "a
                            // b.html" therefore becomes an escaped part URI, which the database
                            // unpacker unescapes back to the same name.
                            Uri file = PackUriHelper.CreatePartUri(new Uri(emailTemplate.name, UriKind.Relative));

                            PackagePart partFile = package.CreatePart(file, "plain/text", CompressionOption.Normal);
                            // The body is written as UTF-8 bytes, which matches the UTF-8 decoding
                            // used when a package is read back into the database.
                            CopyStream(new MemoryStream(Encoding.UTF8.GetBytes(emailTemplate.body)), partFile.GetStream());
                            package.CreateRelationship(partFile.Uri, TargetMode.Internal, "http://schemas.microsoft.com/opc/2006/sample/html");
                        }
                        catch (Exception ex)
                        {
                            TelroNex.WriteException(ex, "html_and_json", 30, "PackageEmailTemplates(ref byte[] emailTemplates)");
                        }
                    }
                    result = true;
                }

                // The bytes are taken only after the inner using has closed the package, because
                // closing writes the archive's directory into the stream. Read any earlier, the
                // array would hold an incomplete archive.
                emailTemplates = memoryStreamForPackage.ToArray();
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "html_and_json", 25, "PackageEmailTemplates(ref byte[] emailTemplates)");
        }

        return result;
    }

    /// <summary>
    /// Get the email templates names stored in the database: name1;name2;name3
    /// </summary>
    /// <param name="emailTemplates"></param>
    /// <returns></returns>
    public bool GetEmailTemplatesName(out string emailTemplates)
    {
        bool result = false;
        emailTemplates = string.Empty;
        try
        {
            QlmSvcLib.EmailTemplatesDsTableAdapters.EmailTemplatesTableAdapter emailTemplatesTA = new QlmSvcLib.EmailTemplatesDsTableAdapters.EmailTemplatesTableAdapter();
            if (m_QlmContext != null)
            {
                if (!string.IsNullOrEmpty(m_QlmContext.ConnectionString))
                {
                    emailTemplatesTA.Connection.ConnectionString = m_QlmContext.ConnectionString;
                }
            }

            // Names are added in the order returned by the adapter's sorted query.
            foreach (QlmSvcLib.EmailTemplatesDs.EmailTemplatesRow emailTemplate in emailTemplatesTA.GetAllEmailTemplatesSorted().Rows)
            {
                try
                {
                    string theEmailTemplate = emailTemplate.name;
                    if (theEmailTemplate.EndsWith(EmailTemplateExtension, StringComparison.OrdinalIgnoreCase))
                    {
                        theEmailTemplate = theEmailTemplate.Substring(0, theEmailTemplate.Length - EmailTemplateExtension.Length);
                    }
                    // Each name gets a trailing separator. Rows "a.html" and "b" give "a;b;", and
                    // no rows give an empty string while the result is still true.
                    emailTemplates = string.Concat(emailTemplates, theEmailTemplate, ";");
                }
                catch (Exception ex)
                {
                    TelroNex.WriteException(ex, "html_and_json", 300, "GetEmailTemplatesName(out string emailTemplates)");
                }
            }

            result = true;
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "html_and_json", 305, "GetEmailTemplatesName(out string emailTemplates)");
        }

        return result;
    }

    /// <summary>
    /// Unpackage email templates from a byte array to the targetFolder.
    /// </summary>
    /// <param name="emailTemplates"></param>
    /// <param name="targetFolder"></param>
    /// <param name="serverOverwrite"></param>
    /// <returns></returns>
    public bool UnpackageEmailTemplates(byte[] emailTemplates, string targetFolder, bool serverOverwrite)
    {
        bool result = false;
        try
        {
            // The package is staged as email_templates.zip inside targetFolder itself. The folder
            // must be writable, and any earlier staged file is overwritten.
            string strTempFileNameZip = Path.Combine(targetFolder, "email_templates.zip");
            File.WriteAllBytes(strTempFileNameZip, emailTemplates);
            result = UnpackageEmailTemplates(strTempFileNameZip, targetFolder, serverOverwrite);
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "html_and_json", 35, "UnpackageEmailTemplates(byte[] emailTemplates, string targetFolder)");
            // Unlike the other package methods, this one logs a failure and then passes it on to
            // the caller.
            throw ex;
        }
        return result;
    }

    /// <summary>
    /// Unpackage email templates to a targetFolder.
    /// </summary>
    /// <param name="packagePath"></param>
    /// <param name="targetFolder"></param>
    /// <param name="serverOverwrite"></param>
    /// <returns></returns>
    public bool UnpackageEmailTemplates(string packagePath, string targetFolder, bool serverOverwrite)
    {
        bool result = false;
        try
        {
            // FileMode.Open requires the package file to exist already.
            using (Package package = Package.Open(packagePath, FileMode.Open))
            {
                foreach (PackagePart packagePart in package.GetParts())
                {
                    try
                    {
                        using (Stream stream = packagePart.GetStream())
                        {
                            // Relationship parts carry no template content, so they are skipped.
                            if (packagePart.ContentType == "application/vnd.openxmlformats-package.relationships+xml")
                            {
                                continue;
                            }

                            // The whole part is read into memory with a single Read call sized by
                            // the stream length.
                            byte[] file = new byte[stream.Length];
                            _ = stream.Read(file, 0, (int)stream.Length);
                            stream.Close();
                            // Only the last segment of the part URI is used, and it is unescaped,
                            // so the file lands directly in targetFolder. For example, part
                            // "/my%20mail.html" is written as "my mail.html".
                            string tempFilePath = Path.Combine(targetFolder, Path.GetFileName(packagePart.Uri.ToString()));
                            tempFilePath = Uri.UnescapeDataString(tempFilePath);
                            DateTime modifiedDate = DateTime.MinValue;
                            string filename;

                            // The metadata only drives logging and the date comparison below. The
                            // file bytes are written unchanged whether or not parsing succeeds.
                            if (LoadMetaData(file, out string subject, out modifiedDate, out string loadMetaData))
                            {
                                filename = string.Format("Restoring email_template={0} from 'modified date'={1}, subject={2}.",
                                    tempFilePath, modifiedDate.ToString("yyyyMMddHHmmss"), subject);
                                TelroNex.WriteInformation(filename, 270, "UnpackageEmailTemplates(string packagePath, string targetFolder)");
                            }
                            else
                            {
                                filename = string.Format("Restoring email_template={0} from no date: {1}",
                                    tempFilePath, loadMetaData);
                                TelroNex.WriteWarning(filename, 310, "UnpackageEmailTemplates(string packagePath, string targetFolder)");
                            }

                            // The date checks and the backup apply only when a file with that name
                            // already exists. A new template is simply written.
                            if (!string.IsNullOrEmpty(tempFilePath))
                            {
                                if (File.Exists(tempFilePath))
                                {
                                    DateTime lastWriteTime = File.GetLastWriteTimeUtc(tempFilePath);
                                    // If the times are equal, the file already matches the package
                                    // and is left alone. A newer file on disk is kept unless
                                    // serverOverwrite is set, and an older one is replaced. A part
                                    // with no date has modifiedDate at DateTime.MinValue, so any
                                    // existing file counts as newer and is replaced only with
                                    // serverOverwrite.
                                    if (lastWriteTime == modifiedDate)
                                    {
                                        TelroNex.WriteInformation(string.Format("Do not update email_template={0} from config. File info 'last write time' = 'modified date'.", tempFilePath), 275, "UnpackageEmailTemplates(string packagePath, string targetFolder)");
                                        continue;
                                    }
                                    else if (lastWriteTime > modifiedDate)
                                    {
                                        if (!serverOverwrite)
                                        {
                                            TelroNex.WriteInformation(string.Format("Do not update the email_template={0} from config. File info 'last write time' > 'modified date', 'overwrite'={1}.",
                                                tempFilePath, serverOverwrite), 280, "UnpackageEmailTemplates(string packagePath, string targetFolder)");
                                            continue;
                                        }
                                    }

                                    TelroNex.WriteInformation(string.Format("Update email_template={0} from config. File info 'last write time'={1}, 'modified date'={2}, 'overwrite'={3}",
                                        tempFilePath, lastWriteTime.ToString("yyyyMMddHHmmss"), modifiedDate.ToString("yyyyMMddHHmmss"), serverOverwrite), 290, "UnpackageEmailTemplates(string packagePath, string targetFolder)");

                                    // Move old version of file into old_emails folder
                                    string oldTemplatesFolder = Path.Combine(targetFolder, "old_emails");
                                    // The old_emails subfolder is created on first use under
                                    // targetFolder.
                                    if (!Directory.Exists(oldTemplatesFolder))
                                    {
                                        Directory.CreateDirectory(oldTemplatesFolder);
                                    }
                                    if (Directory.Exists(oldTemplatesFolder))
                                    {
                                        string extension = Path.GetExtension(tempFilePath);
                                        // The backup name puts a local-time stamp of fourteen
                                        // digits before the extension, for example welcome_v plus
                                        // the stamp plus .html inside old_emails. Each restore
                                        // therefore leaves its own copy.
                                        string filenameWithVersion = string.Concat(Path.GetFileNameWithoutExtension(tempFilePath), "_v", DateTime.Now.ToString("yyyyMMddHHmmss"), extension);
                                        filenameWithVersion = Path.Combine(oldTemplatesFolder, filenameWithVersion);
                                        try
                                        {
                                            // A failed move is only logged, and the write below
                                            // still goes ahead.
                                            File.Move(tempFilePath, filenameWithVersion);
                                        }
                                        catch (Exception ex)
                                        {
                                            TelroNex.WriteException(ex, string.Format("While copying email_template={0} from config.", tempFilePath), 285, "UnpackageEmailTemplates(string packagePath, string targetFolder)");
                                        }
                                    }
                                }
                            }

                            // FileMode.Create truncates any file still present at the path.
                            using (FileStream fileStream = new FileStream(tempFilePath, FileMode.Create))
                            {
                                using (BinaryWriter writer = new BinaryWriter(fileStream))
                                {
                                    writer.Write(file);
                                }
                            }

                            // Dates at or below TelroNex.MinSafeDate mean that no date was found, so
                            // the file keeps the write time it was just given.
                            if (modifiedDate > DateTime.MinValue)
                            {
                                // Update file last write time
                                File.SetLastWriteTimeUtc(tempFilePath, DateTime.SpecifyKind(modifiedDate, DateTimeKind.Utc));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TelroNex.WriteException(ex, "html_and_json", 45, "UnpackageEmailTemplates(string packagePath, string targetFolder)");
                    }
                }

                // As with packing, failures inside single parts are logged and the overall result
                // is still true.
                result = true;
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "html_and_json", 40, "UnpackageEmailTemplates(string packagePath, string targetFolder)");
        }

        return result;
    }

    /// <summary>
    /// Unpackage email templates to the database from a byte array.
    /// </summary>
    /// <param name="emailTemplates"></param>
    /// <returns></returns>
    public bool UnpackageEmailTemplates(byte[] emailTemplates)
    {
        bool result = false;
        try
        {

            QlmSvcLib.EmailTemplatesDsTableAdapters.EmailTemplatesTableAdapter emailTemplatesTA = new QlmSvcLib.EmailTemplatesDsTableAdapters.EmailTemplatesTableAdapter();
            if (m_QlmContext != null)
            {
                if (!string.IsNullOrEmpty(m_QlmContext.ConnectionString))
                {
                    emailTemplatesTA.Connection.ConnectionString = m_QlmContext.ConnectionString;
                }
            }

            // This runs before the package is opened or any part is read, so its effect stands
            // even if the rest of the import fails.
            emailTemplatesTA.DeleteOldTemplates();

            // The package is read straight from memory, without the temporary zip file that the
            // folder variant writes.
            using (Package package = Package.Open(new MemoryStream(emailTemplates), FileMode.Open))
            {
                foreach (PackagePart packagePart in package.GetParts())
                {
                    try
                    {
                        using (Stream stream = packagePart.GetStream())
                        {
                            if (packagePart.ContentType == "application/vnd.openxmlformats-package.relationships+xml")
                            {
                                continue;
                            }

                            byte[] file = new byte[stream.Length];
                            _ = stream.Read(file, 0, (int)stream.Length);
                            string theFilename = Path.GetFileName(packagePart.Uri.ToString());
                            theFilename = Uri.UnescapeDataString(theFilename);
                            DateTime modifiedDate = DateTime.MinValue;
                            // A part without usable metadata is still stored; only a warning is
                            // written. Its subject stays empty, and LoadMetaData also turns a
                            // "%Subject%" placeholder title into an empty subject.
                            if (!LoadMetaData(file, out string subject, out modifiedDate, out string errorMessage))
                            {
                                TelroNex.WriteWarning(string.Format("No meta data in: {0}. {1}", theFilename, errorMessage), 315, "UnpackageEmailTemplates(byte[] emailTemplates)");
                            }

                            // The bytes are decoded as UTF-8, the same encoding used when packing
                            // from the database.
                            string fileContent = Encoding.UTF8.GetString(file);
                            // Templates without a date are stored without a modified date
                            if (modifiedDate == DateTime.MinValue)
                            {
                                emailTemplatesTA.UpsertEmailTemplate(theFilename, subject, fileContent, null);
                            }
                            else
                            {
                                // The parsed date goes to the upsert as read from the meta
                                // element, without any time zone conversion.
                                emailTemplatesTA.UpsertEmailTemplate(theFilename, subject, fileContent, modifiedDate);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        TelroNex.WriteException(ex, "html_and_json", 55, "UnpackageEmailTemplates(byte[] emailTemplates)");
                    }
                }

                result = true;
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "html_and_json", 50, "UnpackageEmailTemplates(byte[] emailTemplates)");
        }

        return result;
    }

    /// <summary>
    /// Email authorization code.
    /// </summary>
    /// <param name="emailTemplate"></param>
    /// <param name="email"></param>
    /// <param name="activationKey"></param>
    /// <param name="authorizationCode"></param>
    /// <param name="loggingLevel"></param>
    /// <param name="QRCodeImage"></param>
    /// <returns></returns>
    public SoSendMailResult EmailAuthorizationCode(string emailTemplate, string email, string activationKey,
        string authorizationCode, int loggingLevel, string QRCodeImage)
    {
        bool htmlFormat = false;
        SoSendMailResult emailResult = new SoSendMailResult();
        emailResult.result = false;

        try
        {
            m_LoggingLevel = loggingLevel;
            htmlFormat = true;
            // htmlFormat is logged as true here, before LoadTemplate sets its real value.
            WriteEventLog(qlmEmailTemplatesMgrObject, 10, EventType.Information, "EmailAuthorizationCode",
                CallingUser(m_QlmContext.HttpContext), string.Format("Email Template: {0}, Mail format HTML: {1}",
                emailTemplate, htmlFormat.ToString()));
            string loadedTemplate = LoadTemplate(m_QlmContext.HttpContext, emailTemplate, out htmlFormat, out string emailSubject);
            string ItemTemplate = string.Empty;
            string parsedTemplate = ParseTemplate(m_QlmContext.HttpContext, loadedTemplate, out ItemTemplate);

            // Build a single action for the activation key
            List<Qlmsvc.WebHookAction> actions = new List<Qlmsvc.WebHookAction>(1);
            // One action carries the activation key with sendMail set. This matters because
            // ReplaceItemVariables ignores actions whose sendMail is false.
            Qlmsvc.WebHookAction action = new Qlmsvc.WebHookAction();
            action.keys = activationKey;
            action.emailTemplate = emailTemplate;
            action.sendMail = true;
            actions.Add(action);

            // Modify the content template now that we have ItemTemplate
            string emailBody = ParseAndReplaceEmail(m_QlmContext.HttpContext, parsedTemplate, ItemTemplate,
                actions, htmlFormat, out QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow firstDbRow);

            // With a QR image, the attachment marker receives the image text and
            // %AuthorizationCode% is left as it is. Without an image, the code itself is inserted.
            if (string.IsNullOrEmpty(QRCodeImage))
            {
                emailBody = emailBody.Replace("%AuthorizationCode%", authorizationCode);
            }
            else
            {
                emailBody = emailBody.Replace("***qlm_attachment***", QRCodeImage);
            }

            // Subject placeholders are filled from the first license row. When no row was found,
            // the stored subject is sent unchanged.
            if (firstDbRow != null)
            {
                emailSubject = ReplaceVariables(m_QlmContext.HttpContext, firstDbRow, firstDbRow.Table.Columns, emailSubject);
            }

            // The sender address and display name are server settings. The display name falls back
            // to the sender address when it is not set.
            string adminEmail = m_serverPropertyMgr.GetServerProperty(m_QlmContext.HttpContext,
                "smtp", "smtpFrom", string.Empty);
            string fromDisplayName = m_serverPropertyMgr.GetServerProperty(m_QlmContext.HttpContext,
                "smtp", "smtpFromDisplayName", adminEmail);
            string customerEmail = string.Empty;
            if (firstDbRow != null)
            {
                customerEmail = firstDbRow.Email;
            }

            // Send email to receiver
            QlmSendMailUtils sendMail = new QlmSendMailUtils(m_QlmContext, m_serverPropertyMgr, loggingLevel);
            // Mail goes to the email argument, with no cc or bcc.
            emailResult = sendMail.SendMail(m_serverPropertyMgr, m_QlmContext.HttpContext, adminEmail, fromDisplayName, email,
                string.Empty, string.Empty, emailSubject, emailBody, null);

            if (!emailResult.result)
            {
                WriteEventLog(qlmEmailTemplatesMgrObject, 261, EventType.Error, "EmailAuthorizationCode", CallingUser(m_QlmContext.HttpContext), emailResult.errorMessage);
            }
        }
        catch (Exception ex)
        {
            // Exceptions are logged, and the result object is returned with result false instead
            // of the exception being thrown on.
            WriteEventLog(qlmEmailTemplatesMgrObject, 260, EventType.Error, "EmailAuthorizationCode", CallingUser(m_QlmContext.HttpContext), ex.Message);
        }

        return emailResult;
    }

    /// <summary>
    /// Email order information.
    /// </summary>
    /// <param name="context"></param>
    /// <param name="actions"></param>
    /// <param name="emailTemplate"></param>
    /// <param name="cc"></param>
    /// <param name="bcc"></param>
    /// <param name="loggingLevel"></param>
    /// <returns></returns>
    public SoSendMailResult EmailOrderInformation(HttpContext context,
        List<Qlmsvc.WebHookAction> actions, string emailTemplate, string cc, string bcc,
        int loggingLevel)
    {
        SoSendMailResult mailResult = new SoSendMailResult();

        // Set before anything else, so every log call made for this email uses the caller's level.
        m_LoggingLevel = loggingLevel;
        // The first webhook may not have an emailTemplate specified. Search for it in all items.
        if (string.IsNullOrEmpty(emailTemplate) && actions != null)
        {
            // Only the first action with a non-empty template name is used; later ones are not
            // consulted.
            foreach (Qlmsvc.WebHookAction action in actions)
            {
                if (!string.IsNullOrEmpty(action.emailTemplate))
                {
                    emailTemplate = action.emailTemplate;
                    break;
                }
            }
        }

        bool htmlFormat = true;
        WriteEventLog(qlmEmailTemplatesMgrObject, 10, EventType.Information, "EmailOrderInformation", CallingUser(context), $"Email Template: {emailTemplate}, Mail format HTML: {htmlFormat.ToString()}");
        // LoadTemplate catches its own errors and returns an empty string when nothing is found.
        // The rest of the pipeline then works on empty text.
        string mailTemplate = LoadTemplate(context, emailTemplate, out htmlFormat, out string emailSubject);

        string ItemTemplate = string.Empty;
        string parsedTemplate = ParseTemplate(context, mailTemplate, out ItemTemplate);

        // Modify the content template now that we have ItemTemplate
        string emailBody = ParseAndReplaceEmail(context, parsedTemplate, ItemTemplate, actions, htmlFormat, out QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow firstDbRow);

        if (firstDbRow != null)
        {
            // Placeholders in the subject use the same first license row as the body.
            emailSubject = ReplaceVariables(context, firstDbRow, firstDbRow.Table.Columns, emailSubject);
        }

        // Send to email always via admin smtp account.

        string adminEmail = m_serverPropertyMgr.GetServerProperty(context, "smtp", "smtpFrom", string.Empty);
        // As in EmailAuthorizationCode, the display name defaults to the sender address.
        string fromDisplayName = m_serverPropertyMgr.GetServerProperty(context, "smtp", "smtpFromDisplayName", adminEmail);

        string customerEmail = string.Empty;
        // The recipient is the Email column of the first license row. Without a row, the recipient
        // is empty and only a warning is logged before the send is attempted.
        if (firstDbRow != null)
        {
            customerEmail = firstDbRow.Email;
            WriteEventLog(qlmEmailTemplatesMgrObject, 12, EventType.Information, "EmailOrderInformation", CallingUser(context), $"Customer Email: {customerEmail}");
        }
        else
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 13, EventType.Warning, "EmailOrderInformation", CallingUser(context), $"First DB Row is null.");
        }

        // This method has no try of its own, so exceptions from the property lookups or from
        // sending reach the caller.
        QlmSendMailUtils sendMail = new QlmSendMailUtils(m_QlmContext, m_serverPropertyMgr, loggingLevel);
        mailResult = sendMail.SendMail(m_serverPropertyMgr, context, adminEmail, fromDisplayName, customerEmail, cc, bcc, emailSubject, emailBody, null);

        if (!mailResult.result)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 295, EventType.Error, "EmailOrderInformation", CallingUser(context), $"{mailResult.errorMessage}");
        }

        return mailResult;
    }

    /// <summary>
    /// Exposes the same list that LoadEmailTemplates fills. Assigning replaces the list, and the
    /// next load clears the new one.
    /// </summary>
    public List<QlmEmailTemplate> EmailTemplates
    {
        get { return m_emailTemplates; }
        set { m_emailTemplates = value; }
    }

    public string ConnectionString
    {
        get
        {
            // Set the connection string if specified by the context
            if (m_QlmContext != null)
            {
                if (!string.IsNullOrEmpty(m_QlmContext.ConnectionString))
                {
                    return m_QlmContext.ConnectionString;
                }
            }

            return string.Empty;
        }
        // The setter writes into the shared context, so every adapter this instance creates
        // afterwards uses the new value. With no context, the value is dropped.
        set
        {
            if (m_QlmContext != null)
            {
                // Store the connection string for the whole context.
                m_QlmContext.ConnectionString = value;
            }
        }
    }

    /// <summary>
    /// Load the subject and the modified date from an html stream.
    /// </summary>
    public static bool LoadMetaData(Stream stream, out string subject, out DateTime modifiedDate, out string errorMessage)
    {
        bool result = true;
        subject = string.Empty;
        modifiedDate = DateTime.MinValue;
        errorMessage = string.Empty;
        try
        {
            HtmlDocument htmlDocument = new HtmlDocument();
            // The stream is parsed as it stands; it is neither rewound nor closed here.
            htmlDocument.Load(stream);
            HtmlNode titleNode = htmlDocument.DocumentNode.SelectSingleNode("//head/title");
            if (titleNode != null)
            {
                // Unlike the byte array overload, this one returns the title text as it is,
                // including a "%Subject%" placeholder.
                subject = titleNode.InnerText;
                // The modified date is read from meta elements that are direct children of the
                // title's parent, normally head. A document with no title keeps result true, an
                // empty subject and DateTime.MinValue.
                result = LoadModifiedDate(titleNode.ParentNode, out modifiedDate, out errorMessage);
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "LoadMetaData", 60, qlmEmailTemplatesMgrObject);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Load the subject and the modified date from html content.
    /// </summary>
    public static bool LoadMetaData(byte[] htmlContent, out string subject, out DateTime modifiedDate, out string errorMessage)
    {
        bool result = true;
        errorMessage = string.Empty;
        subject = string.Empty;
        modifiedDate = DateTime.MinValue;
        try
        {
            HtmlDocument htmlDocument = new HtmlDocument();
            MemoryStream htmlStream = new MemoryStream(htmlContent);
            htmlDocument.Load(htmlStream);
            HtmlNode titleNode = htmlDocument.DocumentNode.SelectSingleNode("//head/title");
            if (titleNode != null)
            {
                subject = titleNode.InnerText;
                // A title left as the "%Subject%" placeholder counts as no subject.
                if (subject == "%Subject%")
                {
                    subject = string.Empty;
                }
                result = LoadModifiedDate(titleNode.ParentNode, out modifiedDate, out errorMessage);
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "LoadMetaData", 255, qlmEmailTemplatesMgrObject);
            result = false;
            // Callers such as UnpackageEmailTemplates put this message into their warning log
            // entries.
            errorMessage = "Error loading meta data: " + ex.Message;
        }
        return result;
    }

    /// <summary>
    /// Load the subject and the modified date from an html file.
    /// </summary>
    public static bool LoadSubject(string filename, out string subject, out DateTime modifiedDate, out string errorMessage)
    {
        bool result = true;
        subject = string.Empty;
        modifiedDate = DateTime.MinValue;
        errorMessage = string.Empty;
        try
        {
            HtmlDocument htmlDocument = new HtmlDocument();
            htmlDocument.Load(filename);
            HtmlNode titleNode = htmlDocument.DocumentNode.SelectSingleNode("//head/title");
            if (titleNode != null)
            {
                subject = titleNode.InnerText;
                result = LoadModifiedDate(titleNode.ParentNode, out modifiedDate, out errorMessage);
            }

            // The sibling .subject file is read only when the title is missing, empty or still the
            // placeholder.
            if (string.IsNullOrEmpty(subject) || subject == "%Subject%")
            {
                subject = LoadSubjectFile(filename);
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "LoadSubject", 70, qlmEmailTemplatesMgrObject);
            result = false;
            errorMessage = "Error loading subject: " + ex.Message;
        }
        return result;
    }

    public static bool IsReadOnly(string filename)
    {
        bool result = false;
        try
        {
            // Failures while building the FileInfo are logged, and the file is reported as not
            // read only.
            return IsReadOnly(new FileInfo(filename));
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "IsReadOnly", 265, qlmEmailTemplatesMgrObject);
        }
        return result;
    }

    /// <summary>
    /// A file is read only when its file system attribute is set, or when a meta element named
    /// qlm-readOnly has a content (or else value) attribute that bool.TryParse reads as true, such
    /// as "True". The first qlm-readOnly element decides, and any later ones are ignored.
    /// </summary>
    public static bool IsReadOnly(FileInfo fileInfo)
    {
        bool result = false;
        try
        {
            if (fileInfo == null)
            {
                return false;
            }

            if (fileInfo.IsReadOnly)
            {
                return true;
            }

            HtmlDocument htmlDocument = new HtmlDocument();
            htmlDocument.Load(fileInfo.FullName);
            // "//meta" matches meta elements anywhere in the document, not only inside head.
            HtmlNodeCollection metaNodes = htmlDocument.DocumentNode.SelectNodes("//meta");
            if (metaNodes == null)
            {
                return false;
            }

            foreach (HtmlNode metaNode in metaNodes)
            {
                if (metaNode != null)
                {
                    HtmlAttribute nameAttribute = metaNode.Attributes["name"];
                    if (nameAttribute != null)
                    {
                        if (nameAttribute.Value == "qlm-readOnly")
                        {
                            HtmlAttribute valueAttribute = metaNode.Attributes["content"];
                            if (valueAttribute == null)
                            {
                                valueAttribute = metaNode.Attributes["value"];
                            }
                            if (valueAttribute == null)
                            {
                                // A qlm-readOnly element with neither attribute leaves the result
                                // false.
                                break;
                            }
                            // TryParse leaves the result false for text such as "yes" or "1".
                            bool.TryParse(valueAttribute.Value, out result);
                            break;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "IsReadOnly", 266, qlmEmailTemplatesMgrObject);
        }
        return result;
    }

    /// <summary>
    /// Split an email body into header, content and footer.
    /// </summary>
    public static void DeconstructEmail(string body, out string header, out string content, out string footer)
    {
        header = string.Empty;
        content = string.Empty;
        footer = string.Empty;
        string tableToken = TableStartToken;
        // Every output starts empty, and each path below fills only the parts it finds.
        int tableIndex = body.IndexOf(tableToken);
        if (tableIndex == -1)
        {
            tableToken = TableToken;
            tableIndex = body.IndexOf(tableToken);
        }

        if (tableIndex == -1)
        {
            int contentStart = body.IndexOf(ContentStartToken);
            int contentEnd = body.IndexOf(ContentEndToken);
            if (contentEnd == -1)
            {
                // With no end token, content runs to the end of the body and footer is empty.
                contentEnd = body.Length;
            }

            if (contentStart != -1)
            {
                header = body.Substring(0, contentStart);
                // Example: for "H***qlm_content_start***C***qlm_content_end***F", contentStart is
                // 1 and the start token is 23 characters, contentEnd is 25. Content is then
                // Substring(24, 1) = "C", the header is "H", and the footer starts at 25 + 21 =
                // 46, giving "F".
                content = body.Substring(contentStart + ContentStartToken.Length, contentEnd - contentStart - ContentStartToken.Length);
                footer = contentEnd < body.Length ? body.Substring(contentEnd + ContentEndToken.Length) : string.Empty;
                return;
            }

            // With neither a table marker nor a start marker, the whole body is content and the
            // header and footer stay empty.
            content = body;
            return;
        }

        // Every occurrence of the marker is removed. The row search then starts the marker's
        // length before the marker's old position.
        body = body.Replace(tableToken, "");
        tableIndex -= tableToken.Length;
        // The first <tr> found from there is taken as the table's header row and stays in the
        // header. The second <tr> begins the content.
        int rowStart = body.IndexOf("<tr>", tableIndex);
        rowStart = body.IndexOf("<tr>", rowStart + 4);
        header = body.Substring(0, rowStart);
        int rowEnd = body.IndexOf("</tr>", rowStart);
        // The content is exactly one row, from that <tr> through its "</tr>" (5 characters). The
        // footer starts at the next "</table>", so any text between the row and "</table>" is in
        // none of the three outputs.
        content = body.Substring(rowStart, rowEnd - rowStart + 5);
        int tableEnd = body.IndexOf("</table>", rowEnd);
        footer = body.Substring(tableEnd);
    }

    private static bool LoadModifiedDate(HtmlNode headNode, out DateTime modifiedDate, out string errorMessage)
    {
        bool result = true;
        modifiedDate = DateTime.MinValue;
        errorMessage = string.Empty;
        try
        {
            // Only direct meta children of headNode are searched. The first one named modifiedDate
            // or qlm-modifiedDate that has a content or value attribute sets the date.
            foreach (HtmlNode metaNode in headNode.SelectNodes("meta"))
            {
                HtmlAttribute attribute = metaNode.Attributes["name"];
                if (attribute != null)
                {
                    if (attribute.Value == "modifiedDate" || attribute.Value == "qlm-modifiedDate")
                    {
                        attribute = metaNode.Attributes["content"];
                        if (attribute == null)
                        {
                            attribute = metaNode.Attributes["value"];
                        }
                        if (attribute != null)
                        {
                            // ParseExact with the invariant culture requires exactly "yyyy-MM-dd
                            // HH:mm:ss". Any other shape throws into the catch, and the method
                            // returns false with a message. Callers treat the parsed value as UTC.
                            modifiedDate = DateTime.ParseExact(attribute.Value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                            break;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "LoadModifiedDate", 240, "QlmEmailTemplatesMgr");
            result = false;
            errorMessage = "Error reading modified date: " + ex.Message;
        }
        return result;
    }

    /// <summary>
    /// Save the subject and the modified date into an html file.
    /// </summary>
    public static void SaveSubject(string filename, string content, DateTime modifiedDate)
    {
        try
        {
            HtmlDocument htmlDocument = new HtmlDocument();
            htmlDocument.Load(filename);
            HtmlNode titleNode = htmlDocument.DocumentNode.SelectSingleNode("//head/title");
            if (titleNode != null)
            {
                // InnerHtml is used, so any markup in content is parsed rather than escaped.
                titleNode.InnerHtml = content;
            }

            // Without a given date, the current UTC time is stamped.
            if (modifiedDate == DateTime.MinValue)
            {
                modifiedDate = DateTime.UtcNow;
            }

            // A new meta element is appended after the existing children of the title's parent.
            HtmlNode metaNode = htmlDocument.CreateElement("meta");
            metaNode.Attributes.Add("name", "qlm-modifiedDate");
            // Written in the same invariant format that LoadModifiedDate parses, so the date
            // survives a save and load unchanged.
            metaNode.Attributes.Add("content", modifiedDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
            titleNode.ParentNode.AppendChild(metaNode);
            htmlDocument.Save(filename);
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "SaveSubject", 230, qlmEmailTemplatesMgrObject);
        }
    }

    private string GetEmailTemplateFromDB(HttpContext context, string emailTemplate, out string emailSubject)
    {
        string callingUser = CallingUser(context);
        return GetEmailTemplateFromDB(callingUser, emailTemplate, out emailSubject);
    }

    private string GetEmailTemplateFromDB(string callingUser, string emailTemplate, out string emailSubject)
    {
        string template = string.Empty;
        emailSubject = string.Empty;
        try
        {
            QlmSvcLib.EmailTemplatesDsTableAdapters.EmailTemplatesTableAdapter emailTemplatesTA = new QlmSvcLib.EmailTemplatesDsTableAdapters.EmailTemplatesTableAdapter();
            if (!string.IsNullOrEmpty(m_QlmContext.ConnectionString))
            {
                emailTemplatesTA.Connection.ConnectionString = m_QlmContext.ConnectionString;
            }

            // Only the first row matching the name is used.
            QlmSvcLib.EmailTemplatesDs.EmailTemplatesDataTable emailTemplatesTable = emailTemplatesTA.GetEmailTemplateByName(emailTemplate);
            if (emailTemplatesTable != null && emailTemplatesTable.Rows.Count > 0)
            {
                QlmSvcLib.EmailTemplatesDs.EmailTemplatesRow emailTemplateRow = (QlmSvcLib.EmailTemplatesDs.EmailTemplatesRow)emailTemplatesTable.Rows[0];
                template = emailTemplateRow.body;
                // An empty body leaves the subject empty as well, and the caller sees an empty
                // template.
                if (!string.IsNullOrEmpty(template))
                {
                    emailSubject = emailTemplateRow.subject;
                    WriteEventLog(qlmEmailTemplatesMgrObject, 15, EventType.Verbose, "GetEmailTemplateFromDB", callingUser, string.Format("Loaded email template {0} from the database.", emailTemplate));
                }
                else
                {
                    WriteEventLog(qlmEmailTemplatesMgrObject, 20, EventType.Error, "GetEmailTemplateFromDB", callingUser, string.Format("The email template {0} is empty.", emailTemplate));
                }
            }
            else
            {
                WriteEventLog(qlmEmailTemplatesMgrObject, 25, EventType.Verbose, "GetEmailTemplateFromDB", callingUser, string.Format("The email template {0} was not found in the database.", emailTemplate));
            }
        }
        catch (Exception ex)
        {
            // Errors are logged at verbose level only and yield an empty template.
            WriteEventLog(qlmEmailTemplatesMgrObject, 30, EventType.Verbose, "GetEmailTemplateFromDB", callingUser, string.Format("Error loading email template {0}: {1}", emailTemplate, ex.Message));
        }
        return template;
    }

    public string LoadTemplate(HttpContext context, string emailTemplate, out bool htmlFormat, out string emailSubject)
    {
        string callingUser = CallingUser(context);
        return LoadTemplate(callingUser, emailTemplate, out htmlFormat, out emailSubject);
    }

    public string LoadTemplate(string callingUser, string emailTemplate, out bool htmlFormat, out string emailSubject)
    {
        string template = string.Empty;
        htmlFormat = false;
        emailSubject = string.Empty;
        try
        {
            // Example: "welcome" has no .html extension, so "welcome.html" is tried first and
            // "welcome" only if that lookup returns nothing. "welcome.HTML" matches the extension,
            // ignoring case, and is looked up once as given. htmlFormat is false only when the
            // bare name without .html is what was found.
            if (string.Compare(Path.GetExtension(emailTemplate), EmailTemplateExtension, true) != 0)
            {
                string htmlTemplate = emailTemplate + EmailTemplateExtension;
                template = GetEmailTemplateFromDB(callingUser, htmlTemplate, out emailSubject);
                if (!string.IsNullOrEmpty(template))
                {
                    htmlFormat = true;
                }
            }
            else
            {
                htmlFormat = true;
            }

            if (string.IsNullOrEmpty(template))
            {
                template = GetEmailTemplateFromDB(callingUser, emailTemplate, out emailSubject);
            }
            else
            {
                // The whole template text is written to the log at verbose level.
                WriteEventLog(qlmEmailTemplatesMgrObject, 35, EventType.Verbose, "LoadTemplate", callingUser, template);
            }
        }
        catch (Exception ex)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 45, EventType.Error, "LoadTemplate", callingUser, ex.Message);
        }

        if (string.IsNullOrEmpty(template))
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 195, EventType.Error, "LoadTemplate", callingUser, string.Format("Failed to load the email template {0}.", emailTemplate));
        }
        return template;
    }

    private string ParseTemplate(HttpContext context, string template, out string ItemTemplate)
    {
        ItemTemplate = string.Empty;
        string result = string.Empty;
        try
        {
            using (StringReader reader = new StringReader(template))
            {
                string text = reader.ReadToEnd();
                // Example: "A%ItemTemplate%X%ItemTemplate%B" gives ItemTemplate "X" and the result
                // "A%ItemTemplate%B". The start is 1, the token is 14 characters and the second
                // token is at 16, so the item is Substring(15, 1) and the tail starts at 30.
                int startIndex = text.IndexOf(emailTemplateItemVariable, 0);
                int endIndex = -1;
                if (startIndex != -1)
                {
                    WriteEventLog(qlmEmailTemplatesMgrObject, 50, EventType.Verbose, "ParseTemplate", CallingUser(context), "Found item template.");
                    endIndex = text.IndexOf(emailTemplateItemVariable, startIndex + emailTemplateItemVariable.Length);
                    if (endIndex != -1)
                    {
                        WriteEventLog(qlmEmailTemplatesMgrObject, 55, EventType.Verbose, "ParseTemplate", CallingUser(context), "Found end item template.");
                        ItemTemplate = text.Substring(startIndex + emailTemplateItemVariable.Length, endIndex - startIndex - emailTemplateItemVariable.Length);
                        result = text.Substring(0, startIndex) + emailTemplateItemVariable + text.Substring(endIndex + emailTemplateItemVariable.Length);
                    }
                    else
                    {
                        // With only one marker, the text is returned whole and ItemTemplate stays
                        // empty. The single marker later receives one line break per action and no
                        // item text.
                        result = text;
                        WriteEventLog(qlmEmailTemplatesMgrObject, 60, EventType.Warning, "ParseTemplate", CallingUser(context), "Missing end item template.");
                    }
                }
                else
                {
                    // Without markers, ItemTemplate is empty, so item rendering adds nothing and
                    // the first license row alone fills the template.
                    result = text;
                    WriteEventLog(qlmEmailTemplatesMgrObject, 65, EventType.Information, "ParseTemplate", CallingUser(context), "This is a one item template.");
                }
            }
        }
        catch (Exception ex)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 70, EventType.Error, "ParseTemplate", CallingUser(context), ex.Message);
        }
        WriteEventLog(qlmEmailTemplatesMgrObject, 75, EventType.Verbose, "ParseTemplate", CallingUser(context), string.Format("Item template: {0}", ItemTemplate));
        return result;
    }

    public string ReplaceVariables(HttpContext context, DataRow dr, DataColumnCollection dgvcols, string message)
    {
        string result = message;
        char[] separators = new char[] { ',', ';', ' ' };
        string emptyString = string.Empty;
        StringBuilder replacements;
        try
        {
            // The EnabledFeatures column is added to the row's table schema when it is missing, so
            // %EnabledFeatures% can be filled. Every other row of that table gains the column too,
            // with an empty default.
            if (dgvcols != null && !dgvcols.Contains("EnabledFeatures"))
            {
                DataColumn enabledFeaturesColumn = new DataColumn("EnabledFeatures", emptyString.GetType());
                enabledFeaturesColumn.DefaultValue = string.Empty;
                dgvcols.Add(enabledFeaturesColumn);
            }
        }
        catch (Exception ex)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 235, EventType.Error, "ReplaceVariables", string.Empty, ex.Message);
        }

        try
        {
            // ProductID must already be an int because of the direct cast. Any failure here is
            // only logged and leaves EnabledFeatures at its default.
            int productID = (int)dr["ProductID"];
            int majorVersion = Convert.ToInt32(dr["MajorVersion"]);
            int minorVersion = Convert.ToInt32(dr["MinorVersion"]);
            string features = dr["Features"].ToString();
            dr["EnabledFeatures"] = QlmProduct.GetEnabledFeatures(productID, majorVersion, minorVersion, features, ",");
        }
        catch (Exception ex)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 20, EventType.Error, "ReplaceVariables", string.Empty, ex.Message);
        }

        replacements = new StringBuilder();
        // Every column becomes a %Name% placeholder, replaced with a case-sensitive
        // string.Replace, unlike the item marker, which ignores case.
        foreach (DataColumn column in dgvcols)
        {
            try
            {
                string columnName = column.ToString();
                string variable = string.Format("%{0}%", columnName);
                string value = dr[columnName].ToString();
                // Date values pass through ToString and Convert.ToDateTime in the current culture,
                // and only the date part is formatted. A date not later than IsDate.MinAspValue
                // replaces its placeholder with empty text.
                if (column.DataType.ToString() == "System.DateTime" && !string.IsNullOrEmpty(value))
                {
                    DateTime date = Convert.ToDateTime(value);
                    if (date > IsDate.MinAspValue)
                    {
                        value = date.Date.ToString(m_emailDateFormat, CultureInfo.InvariantCulture);
                        result = result.Replace(variable, value);
                    }
                    else
                    {
                        result = result.Replace(variable, string.Empty);
                    }
                }
                else if (columnName == "EnabledFeatures")
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        value = QlmServerUtilsResources.Res_NoFeaturesSelected;
                    }
                    else if (!string.IsNullOrEmpty(m_featuresSeparator))
                    {
                        value = value.Replace(",", m_featuresSeparator);
                        value = value.Replace(";", m_featuresSeparator);
                    }
                    else
                    {
                        // Example with no separator set: "A,B, " keeps its inner commas and loses
                        // the trailing ", ", giving "A,B".
                        value = value.TrimEnd(separators);
                    }

                    // A last ';' or ',' that is still present after the steps above is trimmed,
                    // for example when the custom separator itself ends in one of them.
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value[value.Length - 1] == ';')
                        {
                            value = value.TrimEnd(';');
                        }
                        if (value[value.Length - 1] == ',')
                        {
                            value = value.TrimEnd(',');
                        }
                    }
                    result = result.Replace(variable, value);
                }
                else
                {
                    if (columnName == "ActivationKey" || columnName == "ComputerKey")
                    {
                        // Keys are regrouped with the server's group size and maximum group size
                        // options, both defaulting to 5, before they are inserted.
                        int groupSize = m_serverPropertyMgr.GetServerProperty(context, "options", "licenseKeyFormatGroupSize", 5);
                        int maxGroupSize = m_serverPropertyMgr.GetServerProperty(context, "options", "licenseKeyFormatMaxGroupSize", 5);
                        value = QlmLicenseLib.QlmLicense.FormatLicenseKey(value.Trim(), groupSize, maxGroupSize);
                    }
                    result = result.Replace(variable, value);
                }
                // Every column is recorded, including those whose placeholder is not in the
                // message, and the list is written as one verbose entry after the loop.
                replacements.AppendFormat("Replaced {0} with {1}.{2}", variable, value, Environment.NewLine);
            }
            catch (Exception ex)
            {
                WriteEventLog(qlmEmailTemplatesMgrObject, 55, EventType.Error, "ReplaceVariables", string.Empty, ex.Message);
            }
        }
        WriteEventLog(qlmEmailTemplatesMgrObject, 56, EventType.Verbose, "ReplaceVariables", string.Empty, replacements.ToString());
        return result;
    }

    private void WriteEventLog(string source, int eventID, EventType eventType, string category, string user, string details)
    {
        // Any failure while writing to the log is swallowed, so logging cannot interrupt the email
        // work it records.
        try
        {
            int eventTypeValue = (int)eventType;
            // Example with the default level 3: types whose value is 1, 2 or 3 are written, while
            // a type whose value is 4 is dropped because 3 & 4 is 0.
            if ((m_LoggingLevel & eventTypeValue) != eventTypeValue)
            {
                return;
            }

            QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter eventLogTA = new QlmSvcLib.EventLogDsTableAdapters.EventLogTableAdapter();
            // The ConnectionString property is used, so the context's connection string applies
            // when one is set.
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                eventLogTA.Connection.ConnectionString = ConnectionString;
            }

            eventLogTA.Insert(source, eventID, (short)eventType, DateTime.UtcNow, category, user, details);
        }
        catch
        {
        }
    }

    private string CallingUser(HttpContext context)
    {
        string user = string.Empty;
        try
        {
            if (context != null)
            {
                // The authenticated user name comes first. When it is empty, the remote IP address
                // from the connection feature is used. Any failure leaves whatever value was
                // obtained so far, possibly an empty string.
                user = context.User.Identity.Name;
                if (string.IsNullOrEmpty(user))
                {
                    try
                    {
                        user = context.Features.Get<IHttpConnectionFeature>()?.RemoteIpAddress.ToString();
                    }
                    catch
                    {
                    }
                }
            }
        }
        catch
        {
        }
        return user;
    }

    private string ParseAndReplaceEmail(HttpContext context, string emailContent, string ItemTemplate, List<Qlmsvc.WebHookAction> actions, bool htmlFormat, out QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow firstDbRow)
    {
        firstDbRow = null;
        string result = emailContent;
        string callingUser = CallingUser(context);
        try
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 200, EventType.Information, "ParseAndReplaceEmail", callingUser, "Start");
            // Items are rendered first, each from the license row of its own key. Only afterwards
            // is the rest of the template filled from the first row found.
            string items = ReplaceItemVariables(context, ItemTemplate, actions, htmlFormat, out firstDbRow);
            result = ReplaceString(result, emailTemplateItemVariable, items, StringComparison.CurrentCultureIgnoreCase);
            if (firstDbRow != null)
            {
                result = ReplaceVariables(context, firstDbRow, firstDbRow.Table.Columns, result);
            }
        }
        catch (Exception ex)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 80, EventType.Error, "ParseAndReplaceEmail", callingUser, ex.Message);
        }
        return result;
    }

    private string ReplaceItemVariables(HttpContext context, string emailTemplate, List<Qlmsvc.WebHookAction> actions, bool htmlFormat, out QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow firstDbRow)
    {
        string callingUser = CallingUser(context);
        string result = string.Empty;
        firstDbRow = null;
        try
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 205, EventType.Information, "ReplaceItemVariables", callingUser, "Start");
            foreach (Qlmsvc.WebHookAction action in actions)
            {
                string itemContent = string.Empty;
                if (action.sendMail)
                {
                    string keys = action.keys;
                    if (string.IsNullOrEmpty(keys))
                    {
                        WriteEventLog(qlmEmailTemplatesMgrObject, 210, EventType.Error, "ReplaceItemVariables", callingUser, "Keys are empty.");
                    }
                    else
                    {
                        WriteEventLog(qlmEmailTemplatesMgrObject, 215, EventType.Information, "ReplaceItemVariables", callingUser, string.Format("Keys: {0}", keys));
                    }

                    if (!string.IsNullOrEmpty(keys))
                    {
                        // Example: keys "AB-CD;EF-GH" are split into two keys and looked up as
                        // "ABCD" and "EFGH". The second Replace removes a literal backslash-n
                        // pair, not a newline character.
                        char[] keySeparators = new char[] { ';', '\n', ',' };
                        foreach (string key in keys.Split(keySeparators, StringSplitOptions.RemoveEmptyEntries))
                        {
                            QlmSvcLib.LicenseInfoDsTableAdapters.qryLicenseInfoTableAdapter licenseInfoTA = new QlmSvcLib.LicenseInfoDsTableAdapters.qryLicenseInfoTableAdapter();
                            if (!string.IsNullOrEmpty(ConnectionString))
                            {
                                ((DbConnection)licenseInfoTA.Connection).ConnectionString = ConnectionString;
                            }
                            string activationKey = key.Replace("-", "");
                            activationKey = activationKey.Replace("\\n", "");
                            QlmSvcLib.LicenseInfoDs.qryLicenseInfoDataTable licenseInfoTable = licenseInfoTA.GetLicenseInfo(activationKey);
                            WriteEventLog(qlmEmailTemplatesMgrObject, 85, EventType.Information, "ReplaceItemVariables", callingUser, string.Format("Querying DB for activation key {0}.", activationKey));
                            // Keys with no license record add nothing to the item text. Only the
                            // first record found across all actions becomes firstDbRow.
                            if (licenseInfoTable != null && licenseInfoTable.Rows.Count > 0)
                            {
                                QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow licenseInfoRow = (QlmSvcLib.LicenseInfoDs.qryLicenseInfoRow)licenseInfoTable.Rows[0];
                                WriteEventLog(qlmEmailTemplatesMgrObject, 90, EventType.Information, "ReplaceItemVariables", callingUser, string.Format("Replacing values from database record with {0} columns for item: {1}.", licenseInfoRow.Table.Columns.Count, licenseInfoRow.ProductName));
                                itemContent += ReplaceVariables(context, licenseInfoRow, licenseInfoRow.Table.Columns, emailTemplate);
                                if (firstDbRow == null)
                                {
                                    firstDbRow = licenseInfoRow;
                                }
                            }
                            else
                            {
                                WriteEventLog(qlmEmailTemplatesMgrObject, 250, EventType.Error, "ReplaceItemVariables", callingUser, string.Format("Did not find record for activation key {0}.", activationKey));
                            }
                        }
                    }

                    // Each action with sendMail adds one separator after its items, even when none
                    // of its keys matched. HTML uses "</br>" and plain text uses a newline.
                    if (htmlFormat)
                    {
                        result = result + itemContent + "</br>";
                    }
                    else
                    {
                        result = result + itemContent + "\n";
                    }
                }
            }
        }
        catch (Exception ex)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 95, EventType.Error, "ReplaceItemVariables", CallingUser(context), ex.Message);
        }
        return result;
    }

    private bool SendMail(HttpContext context, string from, string fromDisplayName, string to, string subject, string body, bool htmlFormat)
    {
        bool result = false;
        try
        {
            string smtpServer = m_serverPropertyMgr.GetServerProperty(context, "smtp", "smtpServer", string.Empty);
            string smtpUser = m_serverPropertyMgr.GetServerProperty(context, "smtp", "smtpUser", string.Empty);
            // When the settings are missing, the port defaults to 0 and SSL to false.
            SmtpSender smtp = new SmtpSender(fromDisplayName, from, smtpServer,
                m_serverPropertyMgr.GetServerProperty(context, "smtp", "smtpPort", 0),
                m_serverPropertyMgr.GetServerProperty(context, "smtp", "smtpEnableSSL", false),
                smtpUser,
                m_serverPropertyMgr.GetServerProperty(context, "smtp", "smtpPassword", string.Empty), true);
            string message = string.Format("Sending mail to: {0} from {1} using SMTP server {2} with account {3}, HTML: {4}. Body: {5}",
                to, from, smtpServer, smtpUser, htmlFormat.ToString(), body);
            WriteEventLog(qlmEmailTemplatesMgrObject, 100, EventType.Information, "SendMail", CallingUser(context), message);
            // The sender falls back to the smtpFrom server setting only for the send itself; the
            // log line above still shows the original value.
            if (string.IsNullOrEmpty(from))
            {
                from = m_serverPropertyMgr.GetServerProperty(context, "smtp", "smtpFrom", string.Empty);
            }
            result = smtp.SendMail(from, fromDisplayName, to, string.Empty, string.Empty, subject, body, htmlFormat, (List<string>)null, out string sendMessage, out string errorMessage);
            if (!result)
            {
                WriteEventLog(qlmEmailTemplatesMgrObject, 220, EventType.Error, "SendMail", CallingUser(context), errorMessage);
            }
        }
        catch (Exception ex)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 105, EventType.Error, "SendMail", CallingUser(context), ex.Message);
            // After logging, the exception is passed on to the caller rather than turned into a
            // false result.
            throw ex;
        }
        return result;
    }

    private string LoadTemplate(HttpContext context, string templateFile)
    {
        string template = string.Empty;
        try
        {
            if (File.Exists(templateFile))
            {
                using (FileStream templateStream = new FileStream(templateFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // One Decoder is kept across reads, so a multibyte UTF-8 character split
                    // between two 1000-byte blocks still decodes correctly. chars is sized by
                    // GetMaxCharCount so that any one block fits.
                    Decoder decoder = Encoding.UTF8.GetDecoder();
                    byte[] buffer = new byte[1000];
                    char[] chars = new char[Encoding.UTF8.GetMaxCharCount(buffer.Length)];
                    int bytesRead = 0;
                    while ((bytesRead = templateStream.Read(buffer, 0, 1000)) != 0)
                    {
                        int charCount = decoder.GetChars(buffer, 0, bytesRead, chars, 0);
                        template += new string(chars, 0, charCount);
                    }
                }
            }
            else
            {
                // A missing file is logged and yields an empty template instead of an exception.
                WriteEventLog(qlmEmailTemplatesMgrObject, 110, EventType.Error, "LoadTemplate", CallingUser(context), string.Format("The file {0} does not exist", templateFile));
            }
        }
        catch (Exception ex)
        {
            WriteEventLog(qlmEmailTemplatesMgrObject, 115, EventType.Error, "LoadTemplate", CallingUser(context), ex.Message);
        }
        return template;
    }

    public string ReplaceString(string s, string oldValue, string newValue, StringComparison comparisonType)
    {
        try
        {
            if (s == null)
            {
                // A null input stays null, and an empty oldValue returns the input unchanged,
                // since an empty match would never advance the search.
                return null;
            }

            if (string.IsNullOrEmpty(oldValue))
            {
                return s;
            }

            int oldValueLength = oldValue.Length;
            int startIndex = 0;
            StringBuilder builder = new StringBuilder();
            // Example: s "a%x%b%X%", oldValue "%x%" and newValue "1" with an ignore-case
            // comparison give "a1b1". The search resumes after each match, so inserted text is
            // never searched again.
            int foundIndex = s.IndexOf(oldValue, comparisonType);
            for (; foundIndex >= 0; foundIndex = s.IndexOf(oldValue, startIndex, comparisonType))
            {
                builder.Append(s, startIndex, foundIndex - startIndex);
                builder.Append(newValue);
                startIndex = foundIndex + oldValueLength;
            }
            builder.Append(s, startIndex, s.Length - startIndex);
            return builder.ToString();
        }
        catch (Exception ex)
        {
            // On any error the input string is returned unchanged.
            WriteEventLog(qlmEmailTemplatesMgrObject, 120, EventType.Information, "ReplaceString", string.Empty, ex.Message);
            return s;
        }
    }

    private void SaveSubjectFile(string folder, string filename, string content)
    {
        try
        {
            // The subject is written to a .subject file in folder, named after filename's base
            // name; this is the same pairing that LoadEmailTemplates and LoadSubjectFile read. An
            // existing file is overwritten.
            filename = Path.Combine(folder, Path.GetFileNameWithoutExtension(filename) + ".subject");
            using (StreamWriter writer = File.CreateText(filename))
            {
                writer.Write(content);
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "SaveSubjectFile", 245, qlmEmailTemplatesMgrObject);
        }
    }

    private static string LoadSubjectFile(string filename)
    {
        string subject = string.Empty;
        try
        {
            // The .subject file is looked for beside the html file. An empty subject is returned
            // when that file is absent or unreadable.
            filename = Path.Combine(Path.GetDirectoryName(filename), Path.GetFileNameWithoutExtension(filename) + ".subject");
            if (File.Exists(filename))
            {
                using (StreamReader reader = File.OpenText(filename))
                {
                    subject = reader.ReadToEnd();
                }
            }
        }
        catch (Exception ex)
        {
            TelroNex.WriteException(ex, "LoadSubjectFile", 90, qlmEmailTemplatesMgrObject);
        }
        return subject;
    }

    private static void CopyStream(Stream source, Stream target)
    {
        byte[] buffer = new byte[4096];
        int bytesRead = 0;
        // Data is copied in 4096-byte chunks until Read returns 0. Neither stream is rewound or
        // closed here.
        while ((bytesRead = source.Read(buffer, 0, 4096)) > 0)
        {
            target.Write(buffer, 0, bytesRead);
        }
    }

    private static byte[] GetBytes(string str)
    {
        // The raw UTF-16 code units are copied, two bytes per character; for example, "ab" gives
        // four bytes. GetString reverses this.
        byte[] bytes = new byte[str.Length * 2];
        Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
        return bytes;
    }

    private static string GetString(byte[] bytes)
    {
        // Halving the length maps each pair of bytes back to one character.
        char[] chars = new char[bytes.Length / 2];
        Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);
        return new string(chars);
    }
}
