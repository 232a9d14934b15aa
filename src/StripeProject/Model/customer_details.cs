/*
 * Buyer contact details with a nested address; the tax fields stay untyped as object.
 */
namespace StripeProject.Model
{
    public class customer_details
    {
        public address address { get; set; }
        public string email { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public object tax_exempt { get; set; }
        public object tax_ids { get; set; }
    }
}
