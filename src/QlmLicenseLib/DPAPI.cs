/*
 * Wraps the Windows Data Protection API so strings can be encrypted and decrypted on this machine.
 * ProtectData encodes the text and entropy as UTF-8, copies both into unmanaged buffers described
 * by DataBlob structs, calls CryptProtectData, and returns the output as Base64. UnProtectData
 * reverses this, from Base64 back to UTF-8 text. Both return null instead of throwing when an
 * input is null or empty, when preparation fails, or when the native call fails. Decryption needs
 * the same entropy string that was used to protect the data.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace QlmLicenseLib
{
  public class DPAPI
  {
    /// <summary>
    /// Protects the data using the Data Protection API.
    /// </summary>
    /// <param name="p_clearText">Text to protect (Not null)</param>
    /// <param name="p_entropy">Entropy used to protect the data (Not null)</param>
    /// <returns>The encrypted data as a Base64 encoded string</returns>
    public static string ProtectData(string p_clearText, string p_entropy)
    {
      // Stores the current local time as the description and combines UIForbidden (0x1) with
      // LocalMachine (0x4) into flags 0x5, so no UI is shown and the data is tied to the machine
      // rather than to the calling user.
      return ProtectData(p_clearText, p_entropy
          , DateTime.Now.ToString()
          , (int)(UIForbidden | LocalMachine)
          , CipherFormat.Base64);
    }

    /// <summary>
    /// Protects the data using the Data Protection API.
    /// </summary>
    /// <param name="p_clearText">Text to Protect (Not null)</param>
    /// <param name="p_entropy">Entropy used to protect the data (Not null)</param>
    /// <param name="p_description">Description stored into the encrypted data</param>
    /// <param name="p_flags">DPAPI Flags for Prompting, Authentication and Certificate Store selection</param>
    /// <param name="p_format">Return format (the result is always a Base64 encoded string)</param>
    /// <returns>An encrypted representation of the p_clearText parameter</returns>
    public static string ProtectData(string p_clearText, string p_entropy, string p_description, int p_flags, CipherFormat p_format)
    {
      // result stays null on every failure path and is set only after a successful native call.
      string result = null;
      byte[] cipherData = null;
      byte[] clearData = null;
      byte[] clearEntropy = null;
      NativeMethods.DataBlob DataIn = new NativeMethods.DataBlob();
      NativeMethods.DataBlob DataOut = new NativeMethods.DataBlob();
      NativeMethods.DataBlob entropy = new NativeMethods.DataBlob();
      NativeMethods.ProtectPrompt CryptProtectPromptStruct = new NativeMethods.ProtectPrompt();

      try
      {
        // Empty text and empty entropy are rejected up front, so callers get null rather than a
        // blob for an empty string.
        if (p_clearText != null && p_clearText.Length > 0)
          clearData = Encoding.UTF8.GetBytes(p_clearText);
        else return result;

        if (p_entropy != null && p_entropy.Length > 0)
          clearEntropy = Encoding.UTF8.GetBytes(p_entropy);
        else return result; 

        int pBytes;
        

        pBytes = clearData.Length;
        DataIn.DataSize = pBytes;
        // The native API reads from unmanaged memory, so the UTF-8 bytes are copied into an
        // HGlobal buffer that the finally block releases with FreeHGlobal.
        DataIn.DataPointer = Marshal.AllocHGlobal(pBytes);
        Marshal.Copy(clearData, 0, DataIn.DataPointer, pBytes);

        pBytes = clearEntropy.Length;

        entropy.DataSize = pBytes;
        entropy.DataPointer = Marshal.AllocHGlobal(pBytes);
        Marshal.Copy(clearEntropy, 0, entropy.DataPointer, pBytes);

        // The prompt struct must carry its own size. With zero prompt flags and no window handle,
        // no prompt is involved.
        CryptProtectPromptStruct.cbSize = Marshal.SizeOf(
            typeof(NativeMethods.ProtectPrompt));

        CryptProtectPromptStruct.dwPromptFlags = 0;
        CryptProtectPromptStruct.Hwnd = NativeMethods.ReservedPointer;
        CryptProtectPromptStruct.PromptText = null;
      }
      catch
      {
        // Any exception while encoding or allocating yields null, and the native call is not
        // attempted.
        return result;
      }

      try
      {
        // p_flags goes straight to dwFlags. A false return leaves cipherData null, so the method
        // returns null without exposing the Win32 error.
        if (NativeMethods.CryptProtectData(ref DataIn

            , p_description
            , ref entropy

            ,
            NativeMethods.ReservedPointer,
            ref CryptProtectPromptStruct

           , p_flags
            , ref DataOut))
        {
          cipherData = new byte[DataOut.DataSize];
          Marshal.Copy(DataOut.DataPointer, cipherData, 0,
            DataOut.DataSize);
        }
      }
      finally
      {
        // DataOut is allocated by the crypt32 call itself and is released with LocalFree. The
        // input buffers came from AllocHGlobal and go back through FreeHGlobal. This runs whether
        // or not the call succeeded.
        NativeMethods.LocalFree(DataOut.DataPointer);
        Marshal.FreeHGlobal(DataIn.DataPointer);
        Marshal.FreeHGlobal(entropy.DataPointer);
      }

      if (cipherData != null) result = Convert.ToBase64String(cipherData);

      return result;
    }

    /// <summary>
    /// Decodes Base64 text produced by ProtectData and decrypts it with the given entropy,
    /// returning the UTF-8 string or null. Invalid Base64 throws inside the first try and becomes
    /// null. A wrong entropy makes CryptUnprotectData fail, which also gives null.
    /// </summary>
    public static string UnProtectData(string p_cipherText, string p_entropy)
    {
      string result = null;
      byte[] cipherData = null;
      byte[] clearData = null;
      byte[] clearEntropy = null;
      NativeMethods.DataBlob DataIn = new NativeMethods.DataBlob();
      NativeMethods.DataBlob DataOut = new NativeMethods.DataBlob();
      NativeMethods.DataBlob Entropy = new NativeMethods.DataBlob();
      NativeMethods.ProtectPrompt CryptProtectPromptStruct = new NativeMethods.ProtectPrompt();


      try
      {
        if (p_cipherText != null && p_cipherText.Length > 0)
          cipherData = Convert.FromBase64String(p_cipherText);
        else return result;

        if (p_entropy != null && p_entropy.Length > 0)
          clearEntropy = Encoding.UTF8.GetBytes(p_entropy);
        else return result; 

        int pBytes;
        pBytes = cipherData.Length;

        DataIn.DataSize = pBytes;
        DataIn.DataPointer = Marshal.AllocHGlobal(pBytes);
        Marshal.Copy(cipherData, 0, DataIn.DataPointer, pBytes);

        pBytes = clearEntropy.Length;

        Entropy.DataSize = pBytes;
        Entropy.DataPointer = Marshal.AllocHGlobal(pBytes);
        Marshal.Copy(clearEntropy, 0, Entropy.DataPointer, pBytes);

        CryptProtectPromptStruct.cbSize = Marshal.SizeOf(
            typeof(NativeMethods.ProtectPrompt));
        CryptProtectPromptStruct.dwPromptFlags = 0;
        CryptProtectPromptStruct.Hwnd = NativeMethods.ReservedPointer;
        CryptProtectPromptStruct.PromptText = null;
      }
      catch
      {
        return result;
      }

      try
      {
        // The description output is passed as null because it is not read back. The flags are 0x1
        // | 0x4 | 0x40 = 0x45, which adds VerifyProtection to the protect-side defaults.
        if (NativeMethods.CryptUnprotectData(
            ref DataIn,
            null,
            ref Entropy,
            NativeMethods.ReservedPointer,
            ref CryptProtectPromptStruct,
            UIForbidden | LocalMachine | VerifyProtection,
            ref DataOut))
        {
          clearData = new byte[DataOut.DataSize];
          Marshal.Copy(DataOut.DataPointer, clearData, 0,
            DataOut.DataSize);
        }
      }
      finally
      {
        NativeMethods.LocalFree(DataOut.DataPointer);
        Marshal.FreeHGlobal(DataIn.DataPointer);
        Marshal.FreeHGlobal(Entropy.DataPointer);
      }

      // Decoding as UTF-8 mirrors the encoding in ProtectData, so text round-trips unchanged.
      if (clearData != null) result = Encoding.UTF8.GetString(clearData);

      return result;
    }

    /// <summary>
    /// Holds the P/Invoke declarations for crypt32 and kernel32 and the structs they take, laid out
    /// sequentially to match the native DATA_BLOB and CRYPTPROTECT_PROMPTSTRUCT.
    /// </summary>
    internal class NativeMethods
    {
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      public struct DataBlob
      {
        /// <summary>
        /// The byte count comes first, then the pointer, matching the field order of the native
        /// blob.
        /// </summary>
        public int DataSize;
        public IntPtr DataPointer;
      }
      // The structure for the prompt. Not used here, but it
      // needs to be passed anyway.
      [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
      public struct ProtectPrompt
      {
        public int cbSize;
        public int dwPromptFlags;
        public IntPtr Hwnd;
        public string PromptText;
      }
      /// <summary>
      /// Passed wherever the native API expects a reserved pointer or a null window handle.
      /// </summary>
      public static IntPtr ReservedPointer = IntPtr.Zero;

      [DllImport("crypt32",
                ExactSpelling = true,
                SetLastError = true,
                CharSet = CharSet.Unicode)]
      public static extern bool CryptProtectData(ref DataBlob pDataIn
          , string szDataDescr

          , ref DataBlob pOptionalEntropy
          , IntPtr pvReserved

          , ref ProtectPrompt pPromptStruct
          , int dwFlags
          , ref DataBlob pDataOut);

      [DllImport("crypt32",
                ExactSpelling = true,
                SetLastError = true,
                CharSet = CharSet.Unicode)]
      public static extern bool CryptUnprotectData(ref DataBlob pDataIn
          , StringBuilder ppszDataDescr

          , ref DataBlob pOptionalEntropy
          , IntPtr pvReserved

          , ref ProtectPrompt pPromptStruct
          , int dwFlags
          , ref DataBlob pDataOut);

      /// <summary>
      /// Frees the output buffer that the crypt32 functions allocate.
      /// </summary>
      [DllImport("kernel32", CharSet = CharSet.Auto)]
      public static extern IntPtr LocalFree(IntPtr hMem);
    }

    public enum CipherFormat
    {
      Base64,
      Binary
    }

    /// <summary>
    /// Flag values from the Windows API. The Prompt* values belong in a prompt struct's
    /// dwPromptFlags and the rest in dwFlags, so PromptOnUnprotect and UIForbidden can share 0x1,
    /// and PromptStrong and CredSync can share 0x8, without clashing.
    /// </summary>
    public const int PromptOnProtect = 0x2;
    public const int PromptOnUnprotect = 0x1;
    public const int UIForbidden = 0x1;
    public const int LocalMachine = 0x4;
    public const int PromptStrong = 0x8;
    public const int Audit = 0x10;
    public const int VerifyProtection = 0x40;
    public const int CredSync = 0x8;
    public const int NoRecovery = 0x20;
  }
}
