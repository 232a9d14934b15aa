using System.Collections.Generic;

namespace QlmServerUtils
{
    /// <summary>
    /// Customer data a store hands on with an order, kept only for the request (the members of
    /// QlmCustomerTransientData).
    /// </summary>
    public interface IQlmCustomerTransientData
    {
        string Provider { get; set; }
        Dictionary<string, string> TransientProperties { get; set; }
        string Serialize();
    }
}
