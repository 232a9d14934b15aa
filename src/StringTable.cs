// Stand-in for the obfuscator's hidden string table, which is not in the repo.
// Each number gives its own placeholder, so a thing named by a number is found again by it.
using System.Globalization;

public static class StringTable
{
  public static string GetString2(int n) => "s" + n.ToString(CultureInfo.InvariantCulture);
}

public static class ResourceStrings
{
  public static string GetString2(int n) => "s" + n.ToString(CultureInfo.InvariantCulture);
}
