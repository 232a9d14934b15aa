/// <summary>
/// Reinterprets a value's memory as another type: one method builds a read-only span of TTo over a
/// TFrom, the other returns a reference to the TTo at an index.
/// </summary>
internal sealed class UnsafeSpanHelpers
{
    internal static unsafe System.ReadOnlySpan<TTo> CreateSpanOver<TFrom, TTo>(in TFrom source, int length)
    {
        ref TTo start = ref System.Runtime.CompilerServices.Unsafe.As<TFrom, TTo>(ref System.Runtime.CompilerServices.Unsafe.AsRef<TFrom>(in source));
        // length counts TTo elements, not bytes.
        return new System.ReadOnlySpan<TTo>(System.Runtime.CompilerServices.Unsafe.AsPointer(ref start), length);
    }

    internal static ref TTo ElementRefAt<TFrom, TTo>(ref TFrom source, int index)
    {
        ref TTo start = ref System.Runtime.CompilerServices.Unsafe.As<TFrom, TTo>(ref source);
        // Offset is index times sizeof(TTo): with int and index 3, twelve bytes.
        return ref System.Runtime.CompilerServices.Unsafe.Add<TTo>(ref start, index);
    }
}
