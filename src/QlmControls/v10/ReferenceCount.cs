/*
 * Keeps per-key counters in a dictionary the caller owns. Each key has every null character
 * removed before use, so keys that differ only by embedded nulls share one entry. Incrementing
 * creates an entry on first use, and decrementing only changes an existing entry. Every method
 * swallows exceptions, so a null key or dictionary changes nothing and the lookups return null or
 * 0.
 */
using System;
using System.Collections.Generic;

namespace QlmControls.v10
{
    public class ReferenceCount
    {
        public string key;
        public int referenceCount;

        public static void IncrementCount(Dictionary<string, ReferenceCount> referenceCount, string key)
        {
            try
            {
                // For example, "abc\0" and "abc" both become "abc" and update the same counter.
                key = key.Replace("\0", "");

                referenceCount.TryGetValue(key, out ReferenceCount refCount);
                // A stored null entry is replaced by a new one, just as a missing key would be.
                if (refCount == null)
                {
                    refCount = new ReferenceCount();
                    referenceCount[key] = refCount;
                }
                refCount.key = key;
                // A new entry starts at 0, so the first call leaves it at 1.
                refCount.referenceCount = refCount.referenceCount + 1;
            }
            catch { }
        }

        public static void DecrementCount(Dictionary<string, ReferenceCount> referenceCount, string key)
        {
            try
            {
                key = key.Replace("\0", "");

                referenceCount.TryGetValue(key, out ReferenceCount refCount);
                if (refCount != null)
                {
                    // Decrementing has no lower bound, so repeated calls can make the count
                    // negative.
                    refCount.referenceCount = refCount.referenceCount - 1;
                }
            }
            catch { }
        }

        public static ReferenceCount GetReferenceCountObject(Dictionary<string, ReferenceCount> referenceCount, string key)
        {
            try
            {
                key = key.Replace("\0", "");

                // A key that is present but maps to null is treated like a missing key.
                if (referenceCount.ContainsKey(key) == true)
                {
                    ReferenceCount refCount = referenceCount[key];
                    if (refCount != null)
                        return refCount;
                }
            }
            catch { }
            return null;
        }

        public static int GetReferenceCount(Dictionary<string, ReferenceCount> referenceCount, string key)
        {
            try
            {
                key = key.Replace("\0", "");

                if (referenceCount.ContainsKey(key) == true)
                {
                    ReferenceCount refCount = referenceCount[key];
                    if (refCount != null)
                        return refCount.referenceCount;
                }
            }
            catch { }
            return 0;
        }
    }
}
