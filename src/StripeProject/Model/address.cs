/*
 * Postal address fields, named to match snake_case JSON keys such as postal_code.
 */
namespace StripeProject.Model
{
    public class address
    {
        public string city { get; set; }
        public string country { get; set; }
        public string line1 { get; set; }
        public string line2 { get; set; }
        public string postal_code { get; set; }
        public string state { get; set; }
    }
}
