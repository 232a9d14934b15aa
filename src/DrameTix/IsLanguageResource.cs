namespace DrameTix
{
    /// <summary>
    /// Stand-in for the protect-application wizard's language resources: the resources are not in the
    /// repo, so each string is its own resource name.
    /// </summary>
    internal static class IsLanguageResource
    {
        public static string IsString_28166 => nameof(IsString_28166);
        public static string IsString_28188 => nameof(IsString_28188);
        public static string IsString_29933 => nameof(IsString_29933);
        public static string IsString_29934 => nameof(IsString_29934);
        public static string IsString_29935 => nameof(IsString_29935);
        public static string IsString_32910 => nameof(IsString_32910);
    }
}
