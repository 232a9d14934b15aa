namespace StripeProject.Model
{
    /// <summary>
    /// The price of a checkout session's line item; product is the Stripe product id.
    /// </summary>
    public class Price
    {
        public string id { get; set; }
        public string product { get; set; }
    }
}
