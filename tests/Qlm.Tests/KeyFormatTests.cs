using System.Numerics;
using EvmeVia;
using PelreBex;
using Xunit;

namespace Qlm.Tests
{
  public class KeyFormatTests
  {
    [Fact]
    public void FormatLicenseKeyGroupsTheDigitsAsItsCommentSays()
    {
      Assert.Equal("ABCD-EFGH-IJ", LicenseUtils.FormatLicenseKey("ABCDEFGHIJ", 4, 4));
      Assert.Equal("ABCD-EFGHIJ", LicenseUtils.FormatLicenseKey("ABCDEFGHIJ", 4, 8));
      Assert.Equal("AB-CD", LicenseUtils.FormatLicenseKey("AB-CD", 4, 4));
    }

    [Fact]
    public void ModularInverseThatTheSignatureRestsOnIsAnInverse()
    {
      var p = BigInteger.Parse("115792089237316195423570985008687907853269984665640564039457584007908834671663");
      var x = new BigInteger(1234567);
      Assert.Equal(BigInteger.One, FiniteFieldMath.TrueMod(x * FiniteFieldMath.ModularMultiplicativeInverse(x, p), p));
    }
  }
}
