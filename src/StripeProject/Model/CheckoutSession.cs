/*
 * Maps a checkout session JSON object onto properties named exactly like its snake_case keys. Line
 * items go in display_items and buyer data in customer_details. Members typed object accept any
 * JSON value.
 */
using System.Collections.Generic;

namespace StripeProject.Model
{
    public class CheckoutSession
    {
        public string id { get; set; }
        /// <summary>
        /// The @ prefix allows the keyword as a property name, so it binds to the key "object".
        /// </summary>
        public string @object { get; set; }
        public object billing_address_collection { get; set; }
        public string cancel_url { get; set; }
        public object client_reference_id { get; set; }
        public string customer { get; set; }
        public object customer_email { get; set; }
        public List<DisplayItem> display_items { get; set; }
        public bool livemode { get; set; }
        public object locale { get; set; }
        public string mode { get; set; }
        public string payment_intent { get; set; }
        public List<string> payment_method_types { get; set; }
        public object setup_intent { get; set; }
        public object submit_type { get; set; }
        public object subscription { get; set; }
        public string success_url { get; set; }
        public customer_details customer_details { get; set; }
    }
}
