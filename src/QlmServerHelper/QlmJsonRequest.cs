/*
 * Data shapes for JSON license-list answers: a response carrying paging metadata (next offset,
 * batch size, record count, optional error) beside untyped data, and a plain metadata class
 * without the attributes.
 */
using System.Text.Json.Serialization;

namespace QlmServerHelper
{
    public class GetLicensesJsonResponse
    {
        [JsonPropertyName("metadata")]
        public GetLicensesJsonMetadata? Metadata { get; set; }

        [JsonPropertyName("data")]
        public object? Data { get; set; }
    }

    public class GetLicensesJsonMetadata
    {
        [JsonPropertyName("nextOffset")]
        public long NextOffset { get; set; }

        [JsonPropertyName("batchSize")]
        public int BatchSize { get; set; }

        [JsonPropertyName("recordCount")]
        public int RecordCount { get; set; }

        /// <summary>
        /// Left out of serialized JSON when null, so successful responses carry no "error" member.
        /// </summary>
        [JsonPropertyName("error")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string? Error { get; set; }
    }

    /// <summary>
    /// Without JsonPropertyName attributes, System.Text.Json writes these under their C# names
    /// unless the serializer options set a naming policy.
    /// </summary>
    public class LicenseResponseMetadata
    {
        public long NextOffset { get; set; }
        public int BatchSize { get; set; }
        public int RecordCount { get; set; }
        public string? Error { get; set; }
    }
}
