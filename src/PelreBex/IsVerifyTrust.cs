using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace PelreBex;

/// <summary>
/// Verifies that a file on disk carries a valid Authenticode signature (WinVerifyTrust)
/// and, when a publisher is supplied, that it is signed by that publisher.
/// </summary>
public static class IsVerifyTrust
{
  private const uint UiNone = 2u;               // WTD_UI_NONE
  private const uint RevokeNone = 1u;           // WTD_REVOKE_NONE
  private const uint ChoiceFile = 1u;           // WTD_CHOICE_FILE
  private const uint StateActionVerify = 1u;    // WTD_STATEACTION_VERIFY
  private const uint StateActionClose = 2u;     // WTD_STATEACTION_CLOSE
  private const uint RevocationCheckChain = 64u; // WTD_REVOCATION_CHECK_CHAIN

  // Read where it is used (inside IsAuthenticodeTrusted's try), so a value that is no GUID fails that check only.
  private static Guid GenericVerifyAction => new Guid(StringTable.GetString2(20474));
  private static readonly IntPtr InvalidHandleValue = new IntPtr(-1);

  [DllImport("wintrust.dll", EntryPoint = "WinVerifyTrust", ExactSpelling = true, CharSet = CharSet.Unicode)]
  private static extern int WinVerifyTrust(IntPtr hwnd, [In] ref Guid pgActionID, ref WintrustData data);

  /// <summary>
  /// Returns true for a local file URI or an https URL. Pure string/Uri check, no network.
  /// </summary>
  public static bool IsSecureUpdateUrl(string url)
  {
    if (string.IsNullOrWhiteSpace(url))
    {
      return false;
    }
    try
    {
      var uri = new Uri(url);
      // File URIs are accepted whatever their path, while every network scheme except https is
      // refused.
      if (uri.IsFile)
      {
        return true;
      }
      return string.Equals(uri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase);
    }
    catch
    {
      return false;
    }
  }

  /// <summary>
  /// Reasons an installer/update file may be refused.
  /// </summary>
  public enum VerifyFailure
  {
    None = 0,
    FileMissing = 1,
    NotTrusted = 2,
    PublisherMismatch = 3,
  }

  /// <summary>
  /// Verifies the Authenticode signature of <paramref name="filePath"/> with WinVerifyTrust,
  /// then, if <paramref name="pinnedPublisher"/> is given, confirms the signer subject contains it.
  /// On a publisher mismatch <paramref name="detail"/> is the pinned publisher.
  /// </summary>
  public static bool IsFileTrusted(string filePath, string pinnedPublisher, out IsVerifyTrust.VerifyFailure failureReason, out string detail)
  {
    failureReason = IsVerifyTrust.VerifyFailure.None;
    detail = string.Empty;

    // A null, empty or absent path fails before any signature work, and detail stays empty.
    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
    {
      failureReason = IsVerifyTrust.VerifyFailure.FileMissing;
      return false;
    }

    if (!IsVerifyTrust.IsAuthenticodeTrusted(filePath, out detail))
    {
      failureReason = IsVerifyTrust.VerifyFailure.NotTrusted;
      return false;
    }

    if (!string.IsNullOrEmpty(pinnedPublisher))
    {
      if (!IsVerifyTrust.SignerSubjectMatchesPublisher(filePath, pinnedPublisher, out detail))
      {
        failureReason = IsVerifyTrust.VerifyFailure.PublisherMismatch;
        // Overwrites the error text from the match check, so callers always see the expected
        // publisher rather than an exception message.
        detail = pinnedPublisher;
        return false;
      }
    }

    return true;
  }

  /// <summary>
  /// WinVerifyTrust with the generic Authenticode verify action. Returns true if the file
  /// is signed and trusted by the OS; otherwise <paramref name="statusCode"/> holds the result code.
  /// </summary>
  public static bool IsAuthenticodeTrusted(string filePath, out string statusCode)
  {
    statusCode = string.Empty;
    try
    {
      var actionId = IsVerifyTrust.GenericVerifyAction;
      var fileInfo = new WintrustFileInfo
      {
        StructSize = (uint)Marshal.SizeOf(typeof(WintrustFileInfo)),
        FilePath = filePath,
        FileHandle = IntPtr.Zero,
        KnownSubject = IntPtr.Zero
      };
      var fileInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WintrustFileInfo)));
      try
      {
        // The last argument is false because the freshly allocated block holds no earlier
        // structure whose fields would need freeing first.
        Marshal.StructureToPtr(fileInfo, fileInfoPtr, false);
        var data = new WintrustData
        {
          StructSize = (uint)Marshal.SizeOf(typeof(WintrustData)),
          PolicyCallbackData = IntPtr.Zero,
          SipClientData = IntPtr.Zero,
          UiChoice = UiNone,
          RevocationChecks = RevokeNone,
          UnionChoice = ChoiceFile,
          FileInfo = fileInfoPtr,
          StateAction = StateActionVerify,
          StateData = IntPtr.Zero,
          UrlReference = IntPtr.Zero,
          ProvFlags = RevocationCheckChain,
          UiContext = 0u
        };
        // Zero means the signature chains to a root the OS trusts; any nonzero value is a failure
        // code, and the revocation check flag is set in ProvFlags even though RevocationChecks is
        // none.
        var result = IsVerifyTrust.WinVerifyTrust(IsVerifyTrust.InvalidHandleValue, ref actionId, ref data);
        // The same data struct is passed back with the close action so WinVerifyTrust can release
        // the state it allocated during verify; the close call's result is ignored and only the
        // verify result decides trust.
        data.StateAction = StateActionClose;
        IsVerifyTrust.WinVerifyTrust(IsVerifyTrust.InvalidHandleValue, ref actionId, ref data);
        if (result != 0)
        {
          statusCode = string.Concat(StringTable.GetString2(12667), result.ToString(StringTable.GetString2(12670)));
          return false;
        }
        return true;
      }
      finally
      {
        // Runs on both return paths and on exceptions thrown after allocation, so the unmanaged
        // file info block never leaks.
        Marshal.FreeHGlobal(fileInfoPtr);
      }
    }
    catch (Exception ex)
    {
      // Any marshalling or interop exception is treated as untrusted, with its message in place of
      // a status code.
      statusCode = ex.Message;
      return false;
    }
  }

  /// <summary>
  /// Reads the subject of the file's Authenticode signer certificate and checks,
  /// case-insensitively, that the whole subject, its common name or its organization
  /// equals the pinned publisher.
  /// </summary>
  public static bool SignerSubjectMatchesPublisher(string filePath, string pinnedPublisher, out string error)
  {
    error = string.Empty;
    try
    {
      // Throws for an unsigned file, which the catch turns into a false result with the exception
      // text.
      var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(filePath));
      var subject = certificate.Subject;
      // The whole subject must match exactly, so a value like a bare company name only passes
      // through the per-component check below.
      if (string.Equals(subject, pinnedPublisher, StringComparison.OrdinalIgnoreCase)
          || IsVerifyTrust.SubjectNameOrOrganizationEquals(certificate.SubjectName, pinnedPublisher))
      {
        return true;
      }
      error = pinnedPublisher;
      return false;
    }
    catch (Exception ex)
    {
      error = ex.Message;
      return false;
    }
  }

  private static bool SubjectNameOrOrganizationEquals(X500DistinguishedName name, string value)
  {
    foreach (var rdn in name.Format(true).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
    {
      // Multi-valued components are skipped entirely, so a common name or organization inside one
      // never matches.
      if (rdn.Contains(" + ") || rdn.IndexOf('=') < 0)
      {
        continue;
      }
      var oid = rdn.Substring(0, rdn.IndexOf('=')).Trim();
      // Only common name and organization components are compared; other attributes such as
      // country are ignored.
      if ((oid == "CN" || oid == "O")
          && string.Equals(rdn.Substring(rdn.IndexOf('=') + 1).Trim().Trim('"'), value, StringComparison.OrdinalIgnoreCase))
      {
        return true;
      }
    }
    return false;
  }

  /// <summary>
  /// Field order and types must follow the native layout, because the struct is copied to unmanaged
  /// memory with StructureToPtr.
  /// </summary>
  private struct WintrustFileInfo
  {
    public uint StructSize;
    [MarshalAs(UnmanagedType.LPWStr)]
    public string FilePath;
    public IntPtr FileHandle;
    public IntPtr KnownSubject;
  }

  /// <summary>
  /// Passed by reference, so any change WinVerifyTrust makes to StateData is seen here.
  /// </summary>
  internal struct WintrustData
  {
    public uint StructSize;
    public IntPtr PolicyCallbackData;
    public IntPtr SipClientData;
    public uint UiChoice;
    public uint RevocationChecks;
    public uint UnionChoice;
    public IntPtr FileInfo;
    public uint StateAction;
    public IntPtr StateData;
    public IntPtr UrlReference;
    public uint ProvFlags;
    public uint UiContext;
  }
}
