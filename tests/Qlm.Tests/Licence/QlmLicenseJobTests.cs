using System;
using System.IO;
using System.Security.Cryptography;
using EvmeVia;
using QlmLicenseLib;
using Xunit;

namespace Qlm.Tests
{
  // The jobs of the licence library as a protected application runs them through QlmLicense.
  // Key fields are formatted with hidden number formats, so a made key does not validate with the
  // placeholder string table: the tests show what the key core does around that (signing, refusal).
  public class QlmLicenseJobTests : IDisposable
  {
    /// <summary>
    /// Also checked to be in place again after a retry with previous encryption keys.
    /// </summary>
    private const string EncryptionKey = "{B6163D99-F4A1-4A6B-8BD2-5A3A0C5D4C1A}";
    private readonly string folder = Path.Combine(Path.GetTempPath(), "qlm-licence-" + Guid.NewGuid().ToString("N"));
    private string publicKey, privateKey;

    public QlmLicenseJobTests()
    {
      Directory.CreateDirectory(folder);
    }

    public void Dispose()
    {
      Directory.Delete(folder, true);
    }

    private QlmLicense NewLicense()
    {
      // A fresh key pair for each licence. publicKey then holds the pair of the most recent
      // NewLicense call.
      new IsCrypto().GenerateKeyPair(out privateKey, out publicKey);
      QlmLicense license = new QlmLicense { PrivateKey = privateKey, PublicKey = publicKey };
      Assert.True(license.DefineProduct(1, "Demo", 1, 0, EncryptionKey, Guid.NewGuid().ToString("B")));
      return license;
    }

    [Fact]
    public void CreatedKeyCarriesTheProductSignatureOfItsFields()
    {
      QlmLicense license = NewLicense();

      string key = license.CreateLicenseKeyEx(ELicenseType.PermanentActivation, string.Empty);
      // The last 16 characters are the signature and the text before them is what was signed.
      // Example: a 25-character key splits 9 + 16.
      string fields = key.Substring(0, key.Length - 16), signature = key.Substring(key.Length - 16);

      Assert.True(new IsCrypto().VerifyMessage(signature, fields, publicKey));
      // DefineProduct refuses an empty encryption key.
      Assert.False(new QlmLicense().DefineProduct(1, "Demo", 1, 0, string.Empty, Guid.NewGuid().ToString("B")));
    }

    [Fact]
    public void EmptyOrAlteredKeyIsRefused()
    {
      QlmLicense license = NewLicense();
      string key = license.CreateLicenseKeyEx(ELicenseType.PermanentActivation, string.Empty);

      license.ValidateLicenseEx(string.Empty, "PC-01");
      // An empty key must set the EKeyInvalid bit; other bits are not checked.
      Assert.True((license.GetStatus() & ELicenseStatus.EKeyInvalid) == ELicenseStatus.EKeyInvalid);

      license.ValidateLicenseEx((key[0] == 'B' ? "C" : "B") + key.Substring(1), "PC-01");
      Assert.True((license.GetStatus() & ELicenseStatus.EKeyInvalid) == ELicenseStatus.EKeyInvalid);
      Assert.False(license.IsValid());
      Assert.False(license.IsEvaluation());
    }

    [Fact]
    public void RetryWithPreviousEncryptionKeysPutsTheCurrentKeyBack()
    {
      QlmLicense license = NewLicense();
      // Two previous keys separated by ';', tried after the current one fails.
      license.PreviousEncryptionKeys = "{11111111-1111-1111-1111-111111111111};{22222222-2222-2222-2222-222222222222}";

      license.ValidateLicenseEx4("A8K1Q0101", "PC-01", ELicenseBinding.UserDefined, true, true, true);

      // Whatever the retries tried, the licence ends with its current encryption key again.
      Assert.Equal(EncryptionKey, license.EncryptionKey);
      Assert.False(license.IsValid());
    }

    [Fact]
    public void StoredKeysAreReadBackUntilDeleted()
    {
      QlmLicense license = NewLicense();
      license.StoreKeysLocation = EStoreKeysTo.EFileCommonData;
      license.StoreKeysCommonDataFolder = folder;
      license.StoreKeysCommonDataFilename = "keys.dat";
      // Stored as written: the encrypted form joins its fields with a hidden separator.
      license.EncryptionAlgorithm = QlmEncryptionAlgorigthm.ENone;
      string activationKey = string.Empty, computerKey = string.Empty;

      // The folder is new, so nothing can be read yet.
      Assert.False(license.ReadKeys(ref activationKey, ref computerKey));
      license.StoreKeys("A1B2-C3D4", "E5F6-G7H8");
      Assert.True(license.ReadKeys(ref activationKey, ref computerKey));
      Assert.NotEmpty(activationKey);

      license.DeleteKeys();
      Assert.False(license.ReadKeys(ref activationKey, ref computerKey));
      // A failed read also empties the ref arguments, so the earlier value does not survive.
      Assert.Empty(activationKey);
    }

    [Fact]
    public void DeactivationCodeVerifiesForTheKeyAndTheBoundComputerOnly()
    {
      QlmLicense license = NewLicense();

      // The code is bound to the key and to this computer's name. A different computer ID or a key
      // differing in its last character must not verify.
      string code = license.CreateDeactivationCode("A1B2-C3D4", string.Empty, ELicenseBinding.ComputerName);

      Assert.True(QlmMisc.VerifyDeactivationCode("A1B2-C3D4", license.GetComputerID(ELicenseBinding.ComputerName), license.EncryptionKey, code));
      Assert.False(QlmMisc.VerifyDeactivationCode("A1B2-C3D4", "ANOTHER-PC", license.EncryptionKey, code));
      Assert.False(QlmMisc.VerifyDeactivationCode("A1B2-C3D5", license.GetComputerID(ELicenseBinding.ComputerName), license.EncryptionKey, code));
    }

    [Fact]
    public void SignedLicenseFileIsReadAndVerifiedAndATamperedOneRefused()
    {
      using (RSA key = RSA.Create())
      {
        key.KeySize = 1024;
        QlmLicense license = NewLicense();
        license.RsaPublicKey = key.ToXmlString(false);
        string file = Path.Combine(folder, "licence.xml");
        // computerID matches the "PC-01" passed below, so the file is valid for this computer.
        string signed = SignedXmlText.Sign("<QuickLicenseManager><status>2</status><activationKey>A1B2C3D4</activationKey><pckey>E5F6G7H8</pckey><computerID>PC-01</computerID></QuickLicenseManager>", key);
        File.WriteAllText(file, signed);
        license.LicenseFilePath = file;

        ILicenseInfo info = license.VerifyActivatedLicenseFile("A1B2C3D4", "E5F6G7H8", "PC-01", out string error);
        Assert.NotNull(info);
        Assert.Equal("A1B2C3D4", info.ActivationKey);

        // Changing the activation key after signing breaks the signature. The read returns an info
        // with Error status and a message, not null.
        File.WriteAllText(file, signed.Replace("A1B2C3D4", "A1B2C3D5"));
        info = license.ReadLicenseFile(file, "PC-01", out error);
        Assert.Equal(ReturnStatus.Error, info.Status);
        Assert.NotEmpty(error);
      }
    }

    [Fact]
    public void SettingsFileThatIsMissingOrNotXmlIsRefused()
    {
      QlmLicense license = NewLicense();
      string missing = Path.Combine(folder, "missing.xml"), broken = Path.Combine(folder, "broken.xml");
      File.WriteAllText(broken, "<QlmSettings><unclosed></QlmSettings>");

      // A missing file and empty XML throw. Broken XML passed to ValidateSettingsFile instead
      // returns false with an error.
      Assert.Throws<QlmExceptionDebugger>(() => license.LoadSettings(missing));
      Assert.Throws<QlmExceptionDebugger>(() => license.LoadSettingsXml(string.Empty));
      Assert.False(license.ValidateSettingsFile(broken, out string error));
      Assert.NotEmpty(error);
    }

    [Fact]
    public void ComputerIdentityFollowsTheBinding()
    {
      QlmLicense license = new QlmLicense();

      Assert.Equal(Environment.MachineName, license.GetComputerID(ELicenseBinding.ComputerName));
      Assert.Equal(string.Empty, license.GetComputerID(ELicenseBinding.None));
      // The BIOS UUID binding is expected to give empty text only off Windows.
      if (Environment.OSVersion.Platform != PlatformID.Win32NT)
        Assert.Equal(string.Empty, license.GetComputerID(ELicenseBinding.SystemManagementBiosUuid));
    }

    [Fact]
    public void OnlineCallsWithNoServerEndInAnErrorReply()
    {
      QlmLicense license = NewLicense();
      // The settings' server address: this machine, a port nothing listens on, on the REST path
      // (under Mono a failed SOAP call throws at the caller instead of giving an error reply).
      license.DefaultWebServiceUrl = "http://127.0.0.1:9/" + StringTable.GetString2(679398) + "/";

      // With nothing listening, the response must parse as a failure.
      license.ActivateLicense(string.Empty, "A1B2C3D4", "PC-01", "PC-01", "6.0.00", string.Empty, out string response);
      ILicenseInfo info = new LicenseInfo();
      string message = string.Empty;
      Assert.False(license.ParseResults(response, ref info, ref message));

      // A key that does not validate here is refused before any request is sent.
      license.ValidateOnServer = true;
      Assert.False(license.ValidateLicenseOnServer(string.Empty, "A1B2C3D4", "E5F6G7H8", "PC-01", out EServerErrorCode code, out string returnMsg));
      Assert.Equal(EServerErrorCode.License_NotValid, code);

      // Release follows the same path and must also parse as a failure.
      license.ReleaseLicense(string.Empty, "A1B2C3D4", "PC-01", out response);
      Assert.False(license.ParseResults(response, ref info, ref message));
    }
  }
}
