namespace QlmServerUtils
{
    /// <summary>
    /// The labels of the licence-detail lines QlmProductMgr.GetLicenseDetails writes (one label and value a line); as with a
    /// missing resource string, each label is its own name.
    /// </summary>
    public static class LicenseDetailLabels
    {
        public const string Product = nameof(Product);
        public const string MaxLicenses = nameof(MaxLicenses);
        public const string NumLicenses = nameof(NumLicenses);
        public const string AvailableLicenses = nameof(AvailableLicenses);
        public const string FloatingSeats = nameof(FloatingSeats);
        public const string FloatingSeatsInUse = nameof(FloatingSeatsInUse);
        public const string ComputerId = nameof(ComputerId);
        public const string LicenseExpiry = nameof(LicenseExpiry);
        public const string RequestedExpiry = nameof(RequestedExpiry);
        public const string SubscriptionExpiry = nameof(SubscriptionExpiry);
        public const string LicenseModel = nameof(LicenseModel);
        public const string Features = nameof(Features);
    }
}
