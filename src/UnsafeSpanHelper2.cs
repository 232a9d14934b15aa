using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Helper to present a buffer as any other type
/// </summary>
internal sealed class UnsafeSpanHelper2
{
    /// <summary>
    /// Get a readonly span for the buffer
    /// </summary>
    internal static unsafe ReadOnlySpan<T1> AsReadOnlySpan<T0, T1>(in T0 buffer, int length)
    {
        // Reinterprets the buffer in place, with no copy and no bounds check. The length counts T1
        // elements and must fit inside T0.
        ref var bufferAsT = ref System.Runtime.CompilerServices.Unsafe.As<T0, T1>(ref System.Runtime.CompilerServices.Unsafe.AsRef(in buffer));
        return new ReadOnlySpan<T1>(System.Runtime.CompilerServices.Unsafe.AsPointer(ref bufferAsT), length);
    }

    /// <summary>
    /// Get a writable ref to an element of the buffer, as type T1 behind the hood
    /// </summary>
    internal static ref T1 ElementRefAt<T0, T1>(ref T0 buffer, int index)
    {
        ref var bufferAsT = ref System.Runtime.CompilerServices.Unsafe.As<T0, T1>(ref buffer);
        // The index counts T1 elements and is not checked. An index beyond the buffer gives a
        // reference outside it.
        return ref System.Runtime.CompilerServices.Unsafe.Add(ref bufferAsT, index);
    }
}
