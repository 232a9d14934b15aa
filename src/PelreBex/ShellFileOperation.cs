using System;

namespace PelreBex;

/// <summary>
/// Class used to incapsulate Shell File Operation API
/// which provides copy, move, delete, rename file system
/// operations.
/// </summary>
public class ShellFileOperation
{
  private const uint FoMove = 1u;
  private const uint FoCopy = 2u;
  private const uint FoDelete = 3u;
  private const ushort FofNoConfirmation = 0x0010;
  private const ushort FofNoConfirmMkDir = 0x0200;

  /// <summary>
  /// Convert array of strings to one string with null delimiter
  /// </summary>
  /// <param name="stringArray">array of strings</param>
  /// <returns>null delimited string</returns>
  private static string ToMultiString(string[] stringArray)
  {
    var result = "";
    // A null array gives an empty string rather than a lone terminator.
    if (stringArray == null)
    {
      return "";
    }
    for (var i = 0; i < stringArray.Length; i++)
    {
      // Each entry gets a terminator and one more is appended after the loop, giving the
      // double-terminated list the shell API expects.
      result = string.Concat(result, stringArray[i], StringTable.GetString2(12651));
    }
    result = string.Concat(result, StringTable.GetString2(12651));
    return result;
  }

  /// <summary>
  /// Copy file/directory to destination including a flags
  /// </summary>
  /// <param name="source">source file/directory</param>
  /// <param name="dest">destination file/directory</param>
  /// <param name="flags">copy flags</param>
  /// <returns>false if fails otherwise true</returns>
  public static bool Copy(string source, string dest, ushort flags)
  {
    var sources = new string[] { source };
    var destinations = new string[] { dest };

    return Copy(sources, destinations, flags);
  }

  /// <summary>
  /// Default Copy file/directory to destination
  /// with default flags
  /// </summary>
  /// <param name="source">source file/directory</param>
  /// <param name="dest">destination file/directory</param>
  /// <returns>false if fails otherwise true</returns>
  public static bool Copy(string source, string dest)
  {
    // Suppresses both overwrite prompts and prompts to create missing target folders.
    var flags = (ushort)(FofNoConfirmation | FofNoConfirmMkDir);
    var sources = new string[] { source };
    var destinations = new string[] { dest };

    return Copy(sources, destinations, flags);
  }

  /// <summary>
  /// Copy array of files/directories to destination
  /// specified in dest array
  /// </summary>
  /// <param name="source">array of source files</param>
  /// <param name="dest">array of destination files or directories</param>
  /// <param name="flags">copy flags</param>
  /// <returns>false if fails otherwise true</returns>
  public static bool Copy(string[] source, string[] dest, ushort flags)
  {
    var operation = new Win32.SHFILEOPSTRUCT();
    operation.wFunc = FoCopy;
    // Source and destination lists pair up by position when several destinations are given, so
    // both arrays should have the same length.
    operation.pFrom = Win32.StringToPointer(ShellFileOperation.ToMultiString(source));
    operation.pTo = Win32.StringToPointer(ShellFileOperation.ToMultiString(dest));
    operation.hwnd = IntPtr.Zero;
    operation.fFlags = flags;
    operation.fAnyOperationsAborted = 0;
    operation.hNameMappings = IntPtr.Zero;
    operation.lpszProgressTitle = "";

    // Only a zero return counts as success; fAnyOperationsAborted is not read back, so a cancelled
    // operation is not reported separately.
    return Win32.SHFileOperation(ref operation) == 0;
  }

  /// <summary>
  /// Move file or directory to destination
  /// </summary>
  /// <param name="source">source file or directory</param>
  /// <param name="dest">destination file or directory</param>
  /// <returns>false if fails otherwise true</returns>
  public static bool Move(string source, string dest)
  {
    var sources = new string[] { source };
    var destinations = new string[] { dest };

    return Move(sources, destinations);
  }

  /// <summary>
  /// Delete specified file or directory
  /// </summary>
  /// <param name="file">file or directory</param>
  /// <returns>false if fails otherwise true</returns>
  public static bool Delete(String file)
  {
    var operation = new Win32.SHFILEOPSTRUCT();
    operation.wFunc = FoDelete;
    operation.pFrom = Win32.StringToPointer(ShellFileOperation.ToMultiString(new String[] { file }));
    // Deletion takes no destination, so pTo stays null.
    operation.pTo = IntPtr.Zero;
    // Without the no-confirmation flag the shell would show a prompt to delete, which would block
    // a caller with no window handle.
    operation.fFlags = FofNoConfirmation;
    operation.fAnyOperationsAborted = 0;
    operation.hNameMappings = IntPtr.Zero;
    operation.hwnd = IntPtr.Zero;
    operation.lpszProgressTitle = "";

    return Win32.SHFileOperation(ref operation) == 0;
  }

  /// <summary>
  /// Move array of files or directories to destinations path
  /// specified in dest array
  /// </summary>
  /// <param name="source">source files</param>
  /// <param name="dest">destination files</param>
  /// <returns>false if fails otherwise true</returns>
  public static bool Move(string[] source, string[] dest)
  {
    var operation = new Win32.SHFILEOPSTRUCT();
    operation.wFunc = FoMove;
    operation.pFrom = Win32.StringToPointer(ShellFileOperation.ToMultiString(source));
    operation.pTo = Win32.StringToPointer(ShellFileOperation.ToMultiString(dest));
    // Unlike the default copy, moving does not suppress the prompt for creating missing folders.
    operation.fFlags = FofNoConfirmation;
    operation.hNameMappings = IntPtr.Zero;
    operation.hwnd = IntPtr.Zero;
    operation.fAnyOperationsAborted = 0;
    operation.lpszProgressTitle = "";

    return Win32.SHFileOperation(ref operation) == 0;
  }
}
