using System;
using System.Data;
using System.IO;
using System.Reflection;
using QlmServerHelper;
using QlmServerUtils;
using Xunit;

namespace Qlm.Tests
{
    public class ServerManagerTests
    {
        [Fact]
        public void EmailTemplateVariablesAreFilledFromTheOrderRow()
        {
            DataTable order = new DataTable("Order");
            order.Columns.Add("Email", typeof(string));
            order.Columns.Add("FullName", typeof(string));
            order.Columns.Add("ExpiryDate", typeof(DateTime));
            order.Columns.Add("RenewalDate", typeof(DateTime));
            DataRow row = order.Rows.Add("buyer@example.com", "Ann Lee", new DateTime(2030, 3, 5, 14, 0, 0), DateTime.MinValue);
            QlmEmailTemplatesMgr templates = new QlmEmailTemplatesMgr(new QlmContext(string.Empty), string.Empty, "dd/MM/yyyy");

            string mail = templates.ReplaceVariables(null, row, order.Columns,
                "Dear %FullName% (%Email%), your licence expires on %ExpiryDate%.%RenewalDate% %Unknown%");

            // Each column fills its %Column% variable; dates take the date format, an unset date is left out,
            // and a variable with no column stays as written.
            Assert.Equal("Dear Ann Lee (buyer@example.com), your licence expires on 05/03/2030. %Unknown%", mail);
        }

        [Fact]
        public void EmailBodyWithoutAContentEndKeepsAllItsContent()
        {
            // Mailing rows (QlmEmailer.SendMail) repeats the body's content once per row; without an end token it runs to the end.
            QlmEmailTemplatesMgr.DeconstructEmail("<p>Your keys:</p>***qlm_content_start***<p>%ActivationKey% for %ProductName%</p>",
                out string header, out string content, out string footer);

            Assert.Equal("<p>Your keys:</p>", header);
            Assert.Equal("<p>%ActivationKey% for %ProductName%</p>", content);
            Assert.Equal(string.Empty, footer);
        }

        [Fact]
        public void RestoredEmailTemplateKeepsItsModifiedDateAsItsWriteTime()
        {
            // Restoring templates (UnpackageEmailTemplates) stamps each file with the UTC modified date that SaveSubject wrote.
            string from = Path.Combine(Path.GetTempPath(), "qlm-templates-" + Guid.NewGuid().ToString("N"));
            string to = from + "-restored";
            string previousZone = Environment.GetEnvironmentVariable("TZ");
            Directory.CreateDirectory(from);
            Directory.CreateDirectory(to);
            try
            {
                Environment.SetEnvironmentVariable("TZ", "America/New_York");
                TimeZoneInfo.ClearCachedData();
                File.WriteAllText(Path.Combine(from, "welcome.html"),
                    "<html><head><title>Welcome</title><meta name=\"qlm-modifiedDate\" content=\"2030-03-05 14:00:00\"></head><body></body></html>");
                QlmEmailTemplatesMgr templates = new QlmEmailTemplatesMgr(new QlmContext(string.Empty), string.Empty, "dd/MM/yyyy");
                Assert.True(templates.PackageEmailTemplates(Path.Combine(from, "templates.zip"), from));
                Assert.True(templates.UnpackageEmailTemplates(Path.Combine(from, "templates.zip"), to, false));

                Assert.Equal(new DateTime(2030, 3, 5, 14, 0, 0), File.GetLastWriteTimeUtc(Path.Combine(to, "welcome.html")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", previousZone);
                TimeZoneInfo.ClearCachedData();
                Directory.Delete(from, true);
                Directory.Delete(to, true);
            }
        }

        [Fact]
        public void HubSpotContactKeepsTheSpacesOfALastNameOfSeveralWords()
        {
            // AddUser splits the customer's full name into the contact's first and last name.
            object[] args = { "Ann Mary Lee", null, null };
            typeof(QlmHubSpot.QlmHubSpot).GetMethod("GetNameComponents", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new QlmHubSpot.QlmHubSpot("key"), args);

            Assert.Equal("Ann", args[1]);
            Assert.Equal("Mary Lee", args[2]);
        }

        [Fact]
        public void SelectedFeaturesOfAProductGiveTheKeyFeatureMasks()
        {
            // Key generation (GenerateKeysFrm) turns the product's selected features into one mask per feature set.
            QlmProduct product = new QlmProduct();
            product.InitializeFeatures("0:1:Print;0:2:Save;0:4:Export;1:8:Cloud");
            product.SelectFeatures(0, 1 | 4);
            product.SelectFeatures(1, 8);

            Assert.Equal(new[] { 5, 8, 0, 0 }, QlmProduct.GetSelectedFeatures(product.GetAllSelectedFeatures()));
            Assert.Equal(new[] { 5, 8, 0, 0 }, QlmProduct.GetSelectedFeatures(product.GetAllSelectedFeatures(false)));
        }

        [Fact]
        public void WebServiceProfilesAreReadBackAsSaved()
        {
            // The web-service options (OptionsWebServiceFrm) keep the console's server profiles in the user folder's connector file.
            using (TempUserFolder userFolder = new TempUserFolder("qlm-profiles-"))
            {
                string dir = userFolder.Path;
                WebServiceProfileMgr profiles = new WebServiceProfileMgr();
                WebServiceProfile profile = new WebServiceProfile();
                profile.Name = "Local";
                profile.Url = "http://localhost:5080/qlmservice.asmx";
                profile.DbEngine = "SqlServer";
                profile.ProductsFile = Path.Combine(dir, "products.xml");
                profile.QueriesFile = Path.Combine(dir, "queries.xml");
                profile.EmailTemplatesFolder = dir;
                File.WriteAllText(profile.ProductsFile, "<products/>");
                File.WriteAllText(profile.QueriesFile, "<queries/>");
                profiles.Add(profile);
                Assert.True(profiles.Save());

                WebServiceProfileMgr loaded = new WebServiceProfileMgr();
                Assert.True(loaded.Load(Path.Combine(dir, WebServiceProfile.WSCONNECTORFILENAME), false));
                WebServiceProfile read = loaded.Find("Local");
                Assert.NotNull(read);
                Assert.Equal(profile.Url, read.Url);
                Assert.Equal("SqlServer", read.DbEngine);
                Assert.Equal(profile.ProductsFile, read.ProductsFile);
            }
        }

        [Fact]
        public void ProfilesRepairedWhileLoadingAnotherFileAreSavedToThatFile()
        {
            // A profile without an ID gets one on loading, and its file is written again; the user folder's file stays as it was.
            using (TempUserFolder userFolder = new TempUserFolder("qlm-profiles-"))
            {
                string defaultFile = Path.Combine(userFolder.Path, WebServiceProfile.WSCONNECTORFILENAME);
                string otherFile = Path.Combine(userFolder.Path, "other.xml");
                foreach (string name in new[] { "Remote", "Local" })
                {
                    WebServiceProfileMgr saved = new WebServiceProfileMgr();
                    WebServiceProfile profile = new WebServiceProfile();
                    profile.Name = name;
                    profile.ProductsFile = Path.Combine(userFolder.Path, "products.xml");
                    profile.QueriesFile = Path.Combine(userFolder.Path, "queries.xml");
                    profile.EmailTemplatesFolder = userFolder.Path;
                    saved.Add(profile);
                    Assert.True(saved.Save());
                    if (name == "Remote")
                        File.WriteAllText(otherFile, File.ReadAllText(defaultFile).Replace(profile.Guid, ""));
                }

                WebServiceProfileMgr profiles = new WebServiceProfileMgr();
                Assert.True(profiles.Load(otherFile, false));

                WebServiceProfileMgr local = new WebServiceProfileMgr();
                Assert.True(local.Load(defaultFile, false));
                Assert.NotNull(local.Find("Local"));
                WebServiceProfileMgr other = new WebServiceProfileMgr();
                Assert.True(other.Load(otherFile, false));
                Assert.Equal(profiles.Find("Remote").Guid, other.Find("Remote").Guid);
            }
        }

        [Fact]
        public void SavedQueriesAreReadBackWithTheirTable()
        {
            // Manage keys (ManageKeysFrm) saves the user's queries to the profile's queries file and runs each on its table.
            string file = Path.Combine(Path.GetTempPath(), "qlm-queries-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                IsQueriesMgr queries = new IsQueriesMgr();
                queries.AddQuery(new IsQuery("Expiring", "qryLicenseInfo", "Expiration < '2030-01-01'", string.Empty, false, false, string.Empty, string.Empty, string.Empty));
                Assert.True(queries.SaveQueries(file));

                IsQueriesMgr loaded = new IsQueriesMgr();
                Assert.True(loaded.LoadQueries(file));
                Assert.Equal("qryLicenseInfo", loaded.GetQuery("Expiring").Table);
                Assert.Equal("Expiration < '2030-01-01'", loaded.GetQuery("Expiring").Sql);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DateRangeFiltersTakeInTheWholeChosenDays()
        {
            // Analytics (AnalyticsFrm) filters a custom range as >= its first day and <= its last day, in the profile's date format.
            IsQueriesMgr queries = new IsQueriesMgr();
            queries.InitializeSqlSettings("SqlServer", "yyyy-MM-dd HH:mm:ss");

            Assert.Equal("OrderDate >= '2030-03-05 00:00:00'", queries.ExpressionDate(DbUtils.SqlDateType, "OrderDate", ">=", "2030-03-05", true, false));
            Assert.Equal("OrderDate < '2030-03-08 00:00:00'", queries.ExpressionDate(DbUtils.SqlDateType, "OrderDate", "<=", "2030-03-07", true, false));
        }

        [Fact]
        public void StatementBuilderInsertsANullTypedEntryUnquoted()
        {
            // As its update does, the insert writes a SqlNull entry bare: the value list ends ", NULL)".
            ZallaTra.IsSqlStatementBuilder sql = new ZallaTra.IsSqlStatementBuilder(ZallaTra.ZallaTraFactory.SqlSyntax.Sql);
            sql.AddEntry("Email", "ann@example.com", ZallaTra.IsSqlStatementBuilder.SqlType.SqlNVarChar, true);
            sql.AddEntry("ExpiryDate", "NULL", ZallaTra.IsSqlStatementBuilder.SqlType.SqlNull, true);

            Assert.EndsWith(StringTable.GetString2(703645) + "NULL" + StringTable.GetString2(703765), sql.GetInsertSql("Licenses"));
        }

        [Fact]
        public void StatementBuilderKeepsAWhereEntryWithoutAValueWhenEmptyValuesCount()
        {
            ZallaTra.IsSqlStatementBuilder sql = new ZallaTra.IsSqlStatementBuilder(ZallaTra.ZallaTraFactory.SqlSyntax.Sql);
            sql.AddWhereEntry("LicenseID", "7", "AND", ZallaTra.IsSqlStatementBuilder.SqlType.SqlInt, false, " = ");
            sql.AddWhereEntry("Email", null, "AND", ZallaTra.IsSqlStatementBuilder.SqlType.SqlNVarChar, false, " = ");

            Assert.Contains("Email", sql.GetDeleteSql("Licenses"));
        }

        [Fact]
        public void StatementBuilderUpdatesAndDeletesWithTheWhereEntrysComparison()
        {
            // As in the where clause, an update or delete compares a where entry with the operator it was added with.
            ZallaTra.IsSqlStatementBuilder sql = new ZallaTra.IsSqlStatementBuilder(ZallaTra.ZallaTraFactory.SqlSyntax.Sql);
            sql.AddEntry("Email", "ann@example.com", ZallaTra.IsSqlStatementBuilder.SqlType.SqlNVarChar, true);
            sql.AddWhereEntry("ExpiryDate", "2030-01-01", "AND", ZallaTra.IsSqlStatementBuilder.SqlType.SqlDate, true, " < ");

            Assert.Contains("ExpiryDate < ", sql.GetUpdateSql("Licenses"));
            Assert.Contains("ExpiryDate < ", sql.GetDeleteSql("Licenses"));
        }

        [Fact]
        public void UserGroupsAreReadBackAsSaved()
        {
            // The affiliates editor (EditAffiliatesFrm) keeps renamed groups and their key quotas in the user groups file.
            string file = Path.Combine(Path.GetTempPath(), "qlm-groups-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                QlmUserGroupMgr groups = new QlmUserGroupMgr(null);
                QlmUserGroup resellers = new QlmUserGroup(null, "G7", "G7", 2L, 1L, 1000L, 0L, "5;6");
                resellers.AffiliateName = "Resellers";
                resellers.MaxTrialKeys = 40;
                resellers.CanDeleteKeys = false;
                groups.AddAffiliate(resellers);
                Assert.True(groups.SaveToXml(file));

                QlmUserGroupMgr loaded = new QlmUserGroupMgr(null);
                Assert.True(loaded.LoadFromXml(file));
                QlmUserGroup read = loaded.FindAffiliate("G7");
                Assert.NotNull(read);
                Assert.Equal("Resellers", read.AffiliateName);
                Assert.Equal(1000L, read.MaxTotalKeys);
                Assert.Equal(40L, read.MaxTrialKeys);
                Assert.False(read.CanDeleteKeys);
                Assert.Equal(new[] { "5", "6" }, read.GetVisibleProductList());
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void VendorsAreReadBackAsSaved()
        {
            // Exporting vendors (QlmMainFrm) writes the vendors file with SaveToXml; LoadFromXml reads it back.
            string file = Path.Combine(Path.GetTempPath(), "qlm-vendors-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                QlmVendorsMgr vendors = new QlmVendorsMgr(null);
                QlmVendor acme = new QlmVendor(null, "V7", "Acme", -1, -1, -1, 0) { PackageCAPI = 3, PublicPackageAlgorithm = 2, PublicPackageContainer = 100, AesInitVector = 1234567 };
                acme.OriginalValue = false;
                vendors.AddVendor(acme);
                Assert.True(vendors.SaveToXml(file));

                QlmVendorsMgr loaded = new QlmVendorsMgr(null);
                Assert.True(loaded.LoadFromXml(file));
                QlmVendor read = loaded.FindVendorByID("V7");
                Assert.NotNull(read);
                Assert.Equal(3L, read.PackageCAPI);
                Assert.Equal(1234567L, read.AesInitVector);
                Assert.False(read.OriginalValue);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PasswordServerPropertiesAreReadInClear()
        {
            // Server mail (QlmSendMailUtils) reads the SMTP password from the server properties, which keep a Password-typed value encrypted.
            QlmServerPropertyMgr properties = new QlmServerPropertyMgr(new QlmContext(string.Empty), "ek");
            properties.serverPropertiesDataTable = new QlmSvcLib.ServerPropertiesDs.ServerPropertiesDataTable();
            properties.serverPropertiesDataTable.Rows.Add("smtpPassword", "smtp", PelreBex.IsCrypt.Encrypt("secret", "ek"), "Password", string.Empty);

            Assert.Equal("secret", properties.GetServerProperty(string.Empty, "smtp", "smtpPassword", string.Empty));
        }

        [Fact]
        public void ServerPropertiesLoadedFromTheDatabaseAreFoundInTheirCategory()
        {
            // The instance SetServerProperty loads the list from the database and finds the property by category and name.
            QlmServerPropertyMgr properties = new QlmServerPropertyMgr(new QlmContext(string.Empty), "ek");
            properties.serverPropertiesDataTable = new QlmSvcLib.ServerPropertiesDs.ServerPropertiesDataTable();
            properties.serverPropertiesDataTable.Rows.Add("smtpServer", "smtp", "mail.example.com", "String", string.Empty);

            Assert.True(properties.LoadFromDb(out string error));
            Assert.NotNull(properties.FindPropery("smtp", "smtpServer"));
        }

        [Fact]
        public void DemoLicenseServerIsKnownByItsAddress()
        {
            // Adding a customer (QlmWebUtils) checks whether the profile's server is the demo licence server.
            Assert.True(QlmApp.IsDemoLicenseServer("https://licensing.example/qlmdemov11/QlmLicenseServer/qlmservice.asmx", false));
        }

        [Fact]
        public void ProductsLoadedFromTheServerKeepTheirUniqueId()
        {
            // Product sync loads the server's products from its data set; the advanced filter finds them by unique ID.
            DataTable table = new DataTable("Products");
            foreach (string column in new[] { "ProductID", "ProductName", "productData", "ProductProperties", "VendorID", "LatestVersion", "LatestVersionNotes", "LatestVersionUrl", "AvailableToCustomers", "UniqueID" })
                table.Columns.Add(column, typeof(string));
            table.Rows.Add("7", "Editor", string.Empty, string.Empty, string.Empty, "1.0", string.Empty, string.Empty, "True", "3f2a9c1e-0b7d-4e55-9a61-2d8f0c4b7e10");
            DataSet set = new DataSet("ProductsDs");
            set.Tables.Add(table);
            QlmProductMgr products = new QlmProductMgr();

            Assert.True(products.LoadFromDataSet(set.GetXml()));
            Assert.Equal("Editor", products.FindProductByUniqueID("3f2a9c1e-0b7d-4e55-9a61-2d8f0c4b7e10")?.Name);
        }

        [Fact]
        public void GmailSenderIsMadeFromAServiceAccountFile()
        {
            // Server mail through the Gmail API (QlmWebUtils.LoadSoGmailSettings) can take a service account's credentials file.
            string file = Path.Combine(Path.GetTempPath(), "qlm-gmail-" + Guid.NewGuid().ToString("N") + ".json");
            try
            {
                File.WriteAllText(file, "{ \"type\": \"service_account\", \"client_email\": \"mailer@example.iam.gserviceaccount.com\", \"private_key\": \"key\" }");
                Assert.True(new PelreBex.SoGmailApi(file, true).UseServiceAccount);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void GmailSenderTakesARecipientListEndingWithASeparator()
        {
            // The empty entry after the last ';' is no recipient: the send goes on to the credentials (refused here) and answers a result.
            PelreBex.SoGmailApi gmail = new PelreBex.SoGmailApi("mailer@example.iam.gserviceaccount.com", "key", "sender@example.com", true, PelreBex.ImagesEmbedding.InlineContentId);

            Assert.False(gmail.SendMail("sender@example.com", "ann@example.com;", null, null, "Your key", "Thank you", null).result);
        }

        [Fact]
        public void AnOptionsFileLoadsPastACommentAndAChildWithoutCaptionButNotWithoutOptions()
        {
            // The server options (QlmOptions) load from an XML file whose root element is Options; each element reaches the child of its caption.
            if (PelreBex.TelroNex.m_evtLog == null)
                ConsoleStart.Initialize();
            string file = Path.Combine(Path.GetTempPath(), "qlm-options-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                File.WriteAllText(file, "<Settings qlmUrl=\"http://localhost/qlmservice.asmx\" />");
                Assert.ThrowsAny<Exception>(() => new QlmOptions().LoadFromFile(file));

                File.WriteAllText(file, "<Options><!-- servers --><Server caption=\"Main\" url=\"http://localhost/qlm\" /></Options>");
                QlmOptions loaded = new QlmOptions();
                loaded.AddChild("Server", "Server").AddStringAttribute("url", "url", 0, Is.Util.EAttributeType.Default, string.Empty);
                PelreBex.IsOptions main = loaded.AddChild("Server", "Server");
                main.AddStringAttribute("caption", "caption", 0, Is.Util.EAttributeType.Default, "Main");
                main.AddStringAttribute("url", "url", 0, Is.Util.EAttributeType.Default, string.Empty);
                loaded.LoadFromFile(file);
                Assert.Equal("http://localhost/qlm", main.GetAttributeValue("url", string.Empty));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void OptionsChildrenAreReadBackFromTheRegistryEachWithItsOwnValues()
        {
            // The server options (QlmOptions) are kept under the product's registry key, a child node's under its own.
            if (PelreBex.TelroNex.m_evtLog == null)
                ConsoleStart.Initialize();
            string manufacturerName = PelreBex.TelroNex.MANUFACTURER_NAME;
            PelreBex.TelroNex.MANUFACTURER_NAME = "qlm-options-" + Guid.NewGuid().ToString("N");
            string key = Path.Combine(@"Software\", PelreBex.TelroNex.MANUFACTURER_NAME);
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(Path.Combine(key, PelreBex.TelroNex.PRODUCT_NAME)).Close();
            try
            {
                QlmOptions saved = new QlmOptions();
                saved.AddChild("Server", "Server").AddStringAttribute("caption", "caption", 0, Is.Util.EAttributeType.Default, "Main");
                saved.AddChild("Server", "Server").AddStringAttribute("caption", "caption", 0, Is.Util.EAttributeType.Default, "Backup");
                saved.Save();

                QlmOptions loaded = new QlmOptions();
                loaded.AddChild("Server", "Server").AddStringAttribute("caption", "caption", 0, Is.Util.EAttributeType.Default, string.Empty);
                loaded.AddChild("Server", "Server").AddStringAttribute("caption", "caption", 0, Is.Util.EAttributeType.Default, string.Empty);
                loaded.Load();
                Assert.Equal("Main", loaded.Children[0].GetAttributeValue("caption", string.Empty));
                Assert.Equal("Backup", loaded.Children[1].GetAttributeValue("caption", string.Empty));
            }
            finally
            {
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(key, false);
                PelreBex.TelroNex.MANUFACTURER_NAME = manufacturerName;
            }
        }
    }
}
