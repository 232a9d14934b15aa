using System;
using System.Data;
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
    }
}
