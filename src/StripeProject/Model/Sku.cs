/*
 * Attributes map the JSON keys "id" and "product" onto Pascal-case property names.
 */
namespace StripeProject.Model
{
    public class Sku
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("product")]
        public string ProductId { get; set; }
    }
}
