/*
 * Holds a single name value for JSON binding.
 */
namespace StripeProject.Model
{
    public class Attributes1
    {
        public string name { get; set; }
    }
}
