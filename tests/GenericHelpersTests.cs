/*
 * A managed list of sequences and its enumerator are marshaled to native code as WinRT interfaces.
 * The tests check that their vtable slots point at callbacks found in the WinRTHelpers assembly.
 * Each slot is then called through a raw stdcall function pointer, and the test checks the
 * HRESULTs, out values and reference releases. For the vector, slots 6 to 9 are GetAt, Size,
 * IndexOf and GetMany; for the iterator, they are Current, HasCurrent, MoveNext and GetMany.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.UI.Xaml;
using WinRT;
using Xunit;

public unsafe class GenericHelpersTests
{
    private const int E_BOUNDS = unchecked((int)0x8000000B);

    private static readonly Assembly Helpers = Assembly.Load("WinRTHelpers");

    [Fact]
    public void ListAndIteratorHandedToNativeCodeAnswerThroughTheHelpers()
    {
        // The helper module's constructor runs first, so whatever it registers is in place before
        // the list is marshaled.
        RuntimeHelpers.RunModuleConstructor(Helpers.ManifestModule.ModuleHandle);
        var first = new List<DependencyObject>();
        var list = new List<IEnumerable<DependencyObject>> { first, new List<DependencyObject>() };
        IntPtr vector = MarshalInterface<IReadOnlyList<IEnumerable<DependencyObject>>>.FromManaged(list);
        // The first pointer-sized field of the native object is its vtable.
        void** vtbl = *(void***)vector;
        Assert.Equal(Callback("IReadOnlyList_", "Do_Abi_GetAt_0"), (IntPtr)vtbl[6]);

        uint size;
        Assert.Equal(0, ((delegate* unmanaged[Stdcall]<IntPtr, uint*, int>)vtbl[7])(vector, &size));
        Assert.Equal(2u, size);
        IntPtr item;
        // Item 1 is fetched, and IndexOf must find it at index 1 with found set to 1; the fetched
        // reference is released afterwards.
        Assert.Equal(0, ((delegate* unmanaged[Stdcall]<IntPtr, uint, IntPtr*, int>)vtbl[6])(vector, 1, &item));
        uint index;
        byte found;
        Assert.Equal(0, ((delegate* unmanaged[Stdcall]<IntPtr, IntPtr, uint*, byte*, int>)vtbl[8])(vector, item, &index, &found));
        Assert.Equal((1u, (byte)1), (index, found));
        Marshal.Release(item);
        IntPtr* items = stackalloc IntPtr[2];
        uint actual;
        // GetMany from index 0 with room for 2 fills both slots, and the first entry maps back to
        // the very same managed list.
        Assert.Equal(0, ((delegate* unmanaged[Stdcall]<IntPtr, uint, int, IntPtr, uint*, int>)vtbl[9])(vector, 0, 2, (IntPtr)items, &actual));
        Assert.Equal(2u, actual);
        Assert.Same(first, MarshalInterface<IEnumerable<DependencyObject>>.FromAbi(items[0]));
        Marshal.Release(items[0]);
        Marshal.Release(items[1]);
        // Index 2 equals the size, so GetAt fails with E_BOUNDS.
        Assert.Equal(E_BOUNDS, ((delegate* unmanaged[Stdcall]<IntPtr, uint, IntPtr*, int>)vtbl[6])(vector, 2, &item));

        // A new iterator already points at the first element. MoveNext still reports an element,
        // namely the second. GetMany then has room for 2 but returns 1, since only the second
        // element remains.
        IntPtr iterator = MarshalInterface<IEnumerator<IEnumerable<DependencyObject>>>.FromManaged(list.GetEnumerator());
        vtbl = *(void***)iterator;
        Assert.Equal(Callback("IEnumerator_System_Collections_Generic_IEnumerable", "Do_Abi_get_Current_0"), (IntPtr)vtbl[6]);
        byte has;
        Assert.Equal(0, ((delegate* unmanaged[Stdcall]<IntPtr, byte*, int>)vtbl[7])(iterator, &has));
        Assert.Equal(1, has);
        Assert.Equal(0, ((delegate* unmanaged[Stdcall]<IntPtr, IntPtr*, int>)vtbl[6])(iterator, &item));
        Assert.Same(first, MarshalInterface<IEnumerable<DependencyObject>>.FromAbi(item));
        Marshal.Release(item);
        Assert.Equal(0, ((delegate* unmanaged[Stdcall]<IntPtr, byte*, int>)vtbl[8])(iterator, &has));
        Assert.Equal(1, has);
        Assert.Equal(0, ((delegate* unmanaged[Stdcall]<IntPtr, int, IntPtr, uint*, int>)vtbl[9])(iterator, 2, (IntPtr)items, &actual));
        Assert.Equal(1u, actual);
        Marshal.Release(items[0]);
        Marshal.Release(iterator);
        Marshal.Release(vector);
    }

    /// <summary>
    /// Exactly one helper type must start with the prefix, or Single throws; the named private
    /// static method's native entry point is returned.
    /// </summary>
    private static IntPtr Callback(string typePrefix, string method)
    {
        Type type = Helpers.GetTypes().Single(t => t.Name.StartsWith(typePrefix));
        return type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).MethodHandle.GetFunctionPointer();
    }
}
