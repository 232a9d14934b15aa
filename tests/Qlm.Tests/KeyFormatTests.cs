using PelreBex;
using Xunit;

namespace Qlm.Tests
{
  public class KeyFormatTests
  {
    [Fact]
    public void FormatLicenseKeyGroupsTheDigitsAsItsCommentSays()
    {
      // Ten characters with (4, 4) give groups of 4, 4 and 2. With (4, 8) the rest after the first
      // 4 stays whole. Text already holding a dash comes back unchanged.
      Assert.Equal("ABCD-EFGH-IJ", LicenseUtils.FormatLicenseKey("ABCDEFGHIJ", 4, 4));
      Assert.Equal("ABCD-EFGHIJ", LicenseUtils.FormatLicenseKey("ABCDEFGHIJ", 4, 8));
      Assert.Equal("AB-CD", LicenseUtils.FormatLicenseKey("AB-CD", 4, 4));
    }
  }
}
