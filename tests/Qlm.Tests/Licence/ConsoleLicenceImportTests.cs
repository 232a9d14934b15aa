using System;
using System.IO;
using System.Security.Cryptography;
using PelreBex;
using QlmLicenseLib;
using Xunit;

namespace Qlm.Tests
{
  // The console's own licence import (IsLicenseAdm, offered when its licence check fails): a licence
  // file's keys are stored only when the file is signed and its keys validate for the product.
  public class ConsoleLicenceImportTests : IDisposable
  {
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own folder, removed in
    /// Dispose.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "qlm-import-" + Guid.NewGuid().ToString("N"));

    public ConsoleLicenceImportTests()
    {
      Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
      Directory.Delete(folder, true);
    }

    [Fact]
    public void AlteredFileOrKeysThatDoNotValidateAreRefusedAndNothingIsStored()
    {
      using (RSA key = RSA.Create())
      {
        key.KeySize = 1024;
        QlmLicense license = new QlmLicense();
        license.DefineProduct(TelroNex.PRODUCT_ID, "Console", TelroNex.MAJOR_VERSION, TelroNex.MINOR_VERSION, "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}", Guid.NewGuid().ToString("B"));
        license.RsaPublicKey = key.ToXmlString(false);
        license.StoreKeysLocation = EStoreKeysTo.EFileCommonData;
        license.StoreKeysCommonDataFolder = folder;
        license.StoreKeysCommonDataFilename = "keys.dat";
        license.EncryptionAlgorithm = QlmEncryptionAlgorigthm.ENone;
        string file = Path.Combine(folder, "licence.xml");
        // Properly signed, but its keys do not validate for the product, so the import is refused
        // although the signature holds.
        string signed = SignedXmlText.Sign("<QuickLicenseManager><status>2</status><activationKey>A1B2C3D4</activationKey><pckey>E5F6G7H8</pckey></QuickLicenseManager>", key);

        File.WriteAllText(file, signed);
        Assert.Equal(IsLicenseAdm.ImportRefused, IsLicenseAdm.ImportLicenseFile(license, file, out string message));
        Assert.False(license.IsValid());

        // One character of the computer key changed after signing, so the signature no longer
        // matches. The refusal must come with a message.
        File.WriteAllText(file, signed.Replace("E5F6G7H8", "E5F6G7H9"));
        Assert.Equal(IsLicenseAdm.ImportRefused, IsLicenseAdm.ImportLicenseFile(license, file, out message));
        Assert.NotEmpty(message);

        string activationKey = string.Empty, computerKey = string.Empty;
        // After both refusals keys.dat holds nothing.
        Assert.False(license.ReadKeys(ref activationKey, ref computerKey));
      }
    }
  }
}
