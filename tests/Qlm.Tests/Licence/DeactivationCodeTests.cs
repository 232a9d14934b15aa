using System;
using QlmLicenseLib;
using Xunit;

namespace Qlm.Tests
{
  public class DeactivationCodeTests
  {
    [Fact]
    public void DeactivationCodeVerifiesForItsKeyAndComputerOnly()
    {
      string code = QlmMisc.CreateDeactivationCode("A1B2-C3D4", "PC-01", "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}", DateTime.Now);

      Assert.True(QlmMisc.VerifyDeactivationCode("A1B2-C3D4", "PC-01", "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}", code));
      Assert.False(QlmMisc.VerifyDeactivationCode("A1B2-C3D4", "PC-02", "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}", code));
      Assert.False(QlmMisc.VerifyDeactivationCode("A1B2-C3D4", "PC-01", "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}", code.Substring(1)));
    }
  }
}
