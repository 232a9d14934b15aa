/*
 * One line item: integer amount and quantity, currency, type, and nested sku and price objects.
 */
namespace StripeProject.Model
{
    public class DisplayItem
    {
        public int amount { get; set; }
        public string currency { get; set; }
        public int quantity { get; set; }
        public Sku sku { get; set; }
        public Price price { get; set; }
        public string type { get; set; }
    }
}
