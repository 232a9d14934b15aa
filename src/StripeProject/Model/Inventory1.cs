/*
 * Inventory fields with quantity and value left untyped as object.
 */
namespace StripeProject.Model
{
    public class Inventory1
    {
        public object quantity { get; set; }
        public string type { get; set; }
        public object value { get; set; }
    }
}
