using System;

internal sealed class UnsafeSpanHelper
{
    /// <summary>
    /// The span points at a's address with no bounds check. a must stay fixed in memory and cover
    /// length elements of T1.
    /// </summary>
    internal static unsafe ReadOnlySpan<T1> AsReadOnlySpan<T0, T1>(in T0 a, int length) =>
        new ReadOnlySpan<T1>(System.Runtime.CompilerServices.Unsafe.AsPointer(
            ref System.Runtime.CompilerServices.Unsafe.As<T0, T1>(ref 
                System.Runtime.CompilerServices.Unsafe.AsRef(in a))), 
                    length);

    /// <summary>
    /// index counts T1 elements from a's start and is not range-checked.
    /// </summary>
    internal static ref T1 GetRefAt<T0, T1>(ref T0 a, int index) => ref
            System.Runtime.CompilerServices.Unsafe.Add(ref
                System.Runtime.CompilerServices.Unsafe.As<T0, T1>(ref a), index);
}
