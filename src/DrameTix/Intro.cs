namespace DrameTix
{
    /// <summary>
    /// Stand-in for the help-page addresses of the code generator's targets: the resources are not
    /// in the repo, so each address is its own resource name.
    /// </summary>
    internal static class Intro
    {
        public static string GetUrlHelpIntroDotNetCsharp() { return nameof(GetUrlHelpIntroDotNetCsharp); }
        public static string GetUrlHelpIntroDotNetCsharp2() { return nameof(GetUrlHelpIntroDotNetCsharp2); }
        public static string GetUrlHelpIntroDotNetVbNet() { return nameof(GetUrlHelpIntroDotNetVbNet); }
        public static string GetUrlHelpIntroDotNetVbNet2() { return nameof(GetUrlHelpIntroDotNetVbNet2); }
        public static string GetUrlHelp_VB6() { return nameof(GetUrlHelp_VB6); }
        public static string GetUrlHelpIntroqlm_updated_690() { return nameof(GetUrlHelpIntroqlm_updated_690); }
    }
}
