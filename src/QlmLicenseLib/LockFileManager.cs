/*
 * Coordinates access to a shared lock file. The constructor holds a process-wide monitor and calls
 * AcquireLock, which either waits until the file is absent or finds that the file already names
 * this node. If the lock is acquired, the constructor writes the node name and the current UTC
 * time to the file, retrying a bounded number of times. Dispose deletes the file so that others
 * can proceed. While waiting, lockWaitTime grows with each poll, and once it passes maxLockWait
 * every further pass tries to delete the file as abandoned.
 */
namespace QlmLicenseLib;

using System;
using System.IO;
using System.Threading;

/// <summary>
/// Lock file that serializes activation writes across processes.
/// </summary>
internal class LockFileManager : IDisposable
{
    private const string LockFileKey = "LockFile";

    internal enum LockResult
    {
        Acquired,
        Contention,
        Error
    }

    private string lockFilePath;
    /// <summary>
    /// Milliseconds. 60000 is one minute, after which a lock file that is still present is treated
    /// as abandoned and deleted.
    /// </summary>
    private int maxLockWait = 60000;
    private int lockWaitTime;
    /// <summary>
    /// Milliseconds slept between polls and between write retries. With maxLockWait at 60000,
    /// deletion attempts begin after about 1200 polls.
    /// </summary>
    private int backoffInterval = 50;
    /// <summary>
    /// The check is attempts &gt; maxRetries, so WriteLockFile is called up to 12 times before the
    /// IOException is thrown.
    /// </summary>
    private int maxRetries = 10;
    /// <summary>
    /// Static, so every instance in the process shares one monitor and threads acquire one at a
    /// time; the file itself coordinates separate processes.
    /// </summary>
    private static readonly object syncRoot = new object();
    private string ownerNode;

    public LockFileManager(string lockFile, string nodeName)
    {
        lockFilePath = lockFile;
        ownerNode = nodeName;

        bool lockTaken = false;
        try
        {
            Monitor.Enter(syncRoot, ref lockTaken);

            // Only one thread in this process can be running this code at a time.
            LockResult result = AcquireLock();
            // Contention, returned when the file already names this node, matches neither branch,
            // so nothing is written and no exception is thrown.
            if (result == LockResult.Acquired)
            {
                int attempts = 0;
                // WriteLockFile returns false on any exception, so a failed create or write is
                // retried after backoffInterval.
                while (!WriteLockFile(nodeName))
                {
                    if (attempts > maxRetries)
                    {
                        Utils.DebugLog(1, 195, StringTable.GetString2(598181), string.Format(StringTable.GetString2(598174), lockFile));
                        throw new IOException(string.Format(StringTable.GetString2(598174), lockFile));
                    }

                    // Have another go
                    attempts++;
                    System.Threading.Thread.Sleep(backoffInterval);
                }
            }
            else if (result == LockResult.Error)
            {
                Utils.DebugLog(1, 200, StringTable.GetString2(598181), string.Format(StringTable.GetString2(598124), lockFile));
                throw new IOException(string.Format(StringTable.GetString2(598124), lockFile));
            }
        }
        finally
        {
            // lockTaken ensures Monitor.Exit runs only if Enter actually took the monitor.
            if (lockTaken)
            {
                Monitor.Exit(syncRoot);
            }
        }
    }

    public void Dispose()
    {
        // Deletes the file at this path whichever node wrote it.
        File.Delete(lockFilePath);
    }

    private LockResult AcquireLock()
    {
        // Stays Error only when an exception reaches the outer catch.
        LockResult r = LockResult.Error;
        char[] separators = new char[] { '@' };
        try
        {
            if (File.Exists(lockFilePath))
            {
                Utils.DebugLog(2, 155, StringTable.GetString2(598029), string.Format(StringTable.GetString2(598514), lockFilePath));
                try
                {
                    var reader = File.OpenText(lockFilePath);
                    try
                    {
                        // The owner is the text before the first '@'; if there is no '@', it is
                        // the whole file content.
                        string owner = reader.ReadToEnd().Split(separators)[0];
                        // A case-insensitive match means the file already names this node.
                        if (String.Compare(owner, ownerNode, true) == 0)
                        {
                            Utils.DebugLog(2, 160, StringTable.GetString2(598029), string.Format(StringTable.GetString2(598485), lockFilePath, owner));
                            return LockResult.Contention;
                        }
                    }
                    finally
                    {
                        if (reader != null)
                        {
                            reader.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A read failure is only logged, after which control falls into the wait loop
                    // just as for a file owned by another node.
                    Utils.DebugLog(1, 165, StringTable.GetString2(598029), string.Format(StringTable.GetString2(598430), lockFilePath, ex.Message));
                }
            }
            else
            {
                Utils.DebugLog(4, 170, StringTable.GetString2(598029), string.Format(StringTable.GetString2(598389), lockFilePath));
                return LockResult.Acquired;
            }

            // Lock was busy. Wait for it to go away.
            // Anything waited on for over a minute should be considered abandoned.
            while (File.Exists(lockFilePath))
            {
                // Once the file is deleted, the loop condition finds no file and exits; if
                // deletion fails, it is retried on every later pass.
                if (lockWaitTime > maxLockWait)
                {
                    try
                    {
                        Utils.DebugLog(4, 175, StringTable.GetString2(598029), string.Format(StringTable.GetString2(598318), lockFilePath));
                        File.Delete(lockFilePath);
                    }
                    catch (Exception ex)
                    {
                        Utils.DebugLog(2, 180, StringTable.GetString2(598029), string.Format(StringTable.GetString2(604797), lockFilePath, ex.Message));
                    }
                }

                // Back off a bit
                lockWaitTime += backoffInterval;
                System.Threading.Thread.Sleep(backoffInterval);
            }
            r = LockResult.Acquired;
        }
        catch (Exception ex)
        {
            Utils.DebugLog(1, 185, StringTable.GetString2(598029), string.Format(StringTable.GetString2(604721), lockFilePath, ex.Message));
        }
        return r;
    }

    private bool WriteLockFile(string nodeName)
    {
        // Write the lock information from this process.
        bool r = false;
        try
        {
            var writer = File.CreateText(lockFilePath);
            try
            {
                DateTime now = DateTime.Now;
                // The format comes from the string table; its arguments are the node name and the
                // time converted to UTC.
                writer.WriteLine(StringTable.GetString2(604289), nodeName, now.ToUniversalTime());
            }
            finally
            {
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
            // Reached only when the file was created and written without an exception.
            r = true;
        }
        catch (Exception ex)
        {
            Utils.DebugLog(4, 190, StringTable.GetString2(604239), string.Format(StringTable.GetString2(603141), lockFilePath, nodeName, ex.Message));
        }
        return r;
    }
}
