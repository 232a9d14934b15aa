namespace QlmServerUtils
{
    /// <summary>
    /// The labels of the licence-detail lines QlmProductMgr.GetLicenseDetails writes (one label and value a line).
    /// </summary>
    public static class LicenseDetailLabels
    {
        public const string Product = "Product";
        public const string MaxLicenses = "Max licenses";
        public const string NumLicenses = "Requested licenses";
        public const string AvailableLicenses = "Available licenses";
        public const string FloatingSeats = "Floating seats";
        public const string FloatingSeatsInUse = "Floating seats in use";
        public const string ComputerId = "Computer ID";
        public const string LicenseExpiry = "License expiry";
        public const string RequestedExpiry = "Requested expiry";
        public const string SubscriptionExpiry = "Subscription expiry";
        public const string LicenseModel = "License model";
        public const string Features = "Features";
    }
}
