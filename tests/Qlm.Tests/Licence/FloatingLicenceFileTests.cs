using System;
using System.IO;
using QlmLicenseLib;
using Xunit;

namespace Qlm.Tests
{
  public class FloatingLicenceFileTests
  {
    [Fact]
    public void RegistrationInTheSharedFileIsSeenByOtherNodesAndAnInvalidKeyTakesNoSeat()
    {
      string folder = Path.Combine(Path.GetTempPath(), "qlm-floating-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      string db = Path.Combine(folder, "floating.xml");
      try
      {
        var server = new QlmFloatingLicenseMgr("SERVER", new QlmLicense());
        // A new file starts with no registration. The first InitializeDb must report registered as
        // false.
        server.CreateFloatingLicenseFile(db);
        Assert.True(server.InitializeDb(db, string.Empty, false, out bool registered, out string error), error);
        Assert.False(registered);
        Assert.True(server.RegisterLicense("ABCD-EFGH-IJKL", string.Empty, "PC-01"));

        // A second manager with another node name opens the same file and sees the key registered
        // by the first.
        var node = new QlmFloatingLicenseMgr("NODE-2", new QlmLicense());
        Assert.True(node.InitializeDb(db, string.Empty, false, out registered, out error), error);
        Assert.True(registered);
        Assert.Equal("ABCD-EFGH-IJKL", node.GetActivationKey());

        // The registered key is not valid for the product. Activation is refused, and no node is
        // counted or activated.
        Assert.Equal(QlmActivationStatus.InvalidLicense, node.ActivateFloatingLicense("NODE-2", out string message));
        Assert.Equal(0, node.GetNumberOfRegisteredNodes());
        Assert.Equal(QlmActivationStatus.NotActivated, node.IsFloatingLicenseActivated("NODE-2", out message));
      }
      finally
      {
        Directory.Delete(folder, true);
      }
    }

    [Fact]
    public void AFloatingFileCopiedToAnotherPathIsRefused()
    {
      string folder = Path.Combine(Path.GetTempPath(), "qlm-floating-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      string db = Path.Combine(folder, "floating.xml");
      string copy = Path.Combine(folder, "copy.xml");
      try
      {
        var server = new QlmFloatingLicenseMgr("SERVER", new QlmLicense());
        server.CreateFloatingLicenseFile(db);
        Assert.True(server.InitializeDb(db, string.Empty, false, out bool registered, out string error), error);
        Assert.True(server.RegisterLicense("ABCD-EFGH-IJKL", string.Empty, "PC-01"));
        // The copy carries the same registration but sits at another path.
        File.Copy(db, copy);

        var node = new QlmFloatingLicenseMgr("NODE-2", new QlmLicense());
        Assert.True(node.InitializeDb(copy, string.Empty, false, out registered, out error), error);
        // Opening the copy still succeeds; the path mismatch is reported at activation and at the
        // status query.
        Assert.Equal(QlmActivationStatus.DbPathMismatch, node.ActivateFloatingLicense("NODE-2", out string message));
        Assert.Equal(QlmActivationStatus.DbPathMismatch, node.IsFloatingLicenseActivated("NODE-2", out message));
      }
      finally
      {
        Directory.Delete(folder, true);
      }
    }
  }
}
