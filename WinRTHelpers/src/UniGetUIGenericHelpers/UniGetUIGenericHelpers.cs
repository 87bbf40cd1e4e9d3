/*
 * Exposes managed collections of Microsoft.UI.Xaml.DependencyObject values to native WinRT callers
 * by registering vtable callbacks with the WinRT.Runtime ABI helpers. Each static class holds a
 * set of [UnmanagedCallersOnly] stdcall functions, and its static field initializer passes their
 * addresses to an InitCcw method, so registration happens once, the first time that class's type
 * initializer runs. Every callback follows the same path: zero the out slot, call the matching
 * managed Abi_ method with the native this pointer, convert the result to its native form, and
 * turn any exception into error info plus a failing HRESULT. A return of 0 means success.
 */
using System;
using ABI.System.Collections.Generic;
using Microsoft.UI.Xaml;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ABI.Windows.Foundation.Collections;

namespace WinRT.UniGetUIGenericHelpers;


/* ICOLLECTIONS HELPERS --------------------------------------*/

static partial class IReadOnlyList_System_Collections_Generic_IEnumerable_global__Microsoft_UI_Xaml_DependencyObject_
{
    /// <summary>
    /// Reading this property forces the type initializer to run, so it can be used to make sure
    /// Init has run before native code needs the vtable; the value is whatever InitCcw returned.
    /// </summary>
    internal static bool Initialized => _initialized;
    /// <summary>
    /// A static readonly initializer runs once per class, inside the type initializer, so InitCcw
    /// is called once no matter how often Initialized is read.
    /// </summary>
    private static readonly bool _initialized = Init();

    /// <summary>
    /// Native code can call this only through a function pointer; C# code cannot call it directly.
    /// Stdcall matches the WinRT ABI. An exception that leaves such a method ends the process,
    /// which is why the body catches every exception and returns it as an HRESULT.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_GetAt_0(System.IntPtr thisPtr, uint index, System.IntPtr* __return_value__)
    {
        // The out slot is zeroed before any work, so a caller that gets a failing HRESULT sees a
        // null pointer rather than leftover memory.
        System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject> __retval = default;
        *__return_value__ = default;
        // The conversion to a native pointer sits inside the try as well, so a failure while
        // converting also comes back as an HRESULT.
        try
        {
            // The runtime helper resolves the managed list behind thisPtr and reads the element at
            // index. FromManaged then turns that element, itself an IEnumerable of
            // DependencyObject, into the interface pointer the caller receives.
            __retval = global::ABI.System.Collections.Generic.IReadOnlyListMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_GetAt_0(thisPtr, index);
            *__return_value__ = MarshalInterface<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.FromManaged(__retval);
        }
        catch (Exception __exception__)
        {
            // Stores the exception as error info that the native side can query for details, then
            // returns its HRESULT instead of rethrowing.
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        // 0 is S_OK.
        return 0;
    }

    /// <summary>
    /// Reports whether value is in the list and, if so, its position. The result goes out through a
    /// byte pointer because a WinRT boolean is one byte wide: true becomes 1 and false becomes 0.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_IndexOf_2(System.IntPtr thisPtr, System.IntPtr value, uint* index, byte* __return_value__)
    {
        bool __retval = default;
        *index = default;
        *__return_value__ = default;
        // A C# out argument cannot point straight at the native uint, so the helper writes to this
        // local. It is copied to *index only if the helper returns without throwing, so after a
        // failure *index stays 0.
        uint __index_local = default;
        try
        {
            // FromAbi turns the native value pointer into a managed IEnumerable before the search
            // runs.
            __retval = global::ABI.System.Collections.Generic.IReadOnlyListMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_IndexOf_2(thisPtr, MarshalInterface<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.FromAbi(value), out __index_local);
            *index = __index_local;
            *__return_value__ = __retval ? (byte)1 : (byte)0;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// Under the WinRT GetMany contract, this fills a buffer supplied by the caller, starting at
    /// startIndex, and returns how many entries it wrote; __itemsSize is the buffer's capacity. For
    /// example, on a five-element list with startIndex 3 and a buffer of 4, two entries are written
    /// and 2 is returned.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_GetMany_3(System.IntPtr thisPtr, uint startIndex, int __itemsSize, System.IntPtr items, uint* __return_value__)
    {
        uint __retval = default;
        *__return_value__ = default;
        // Builds a managed array over the native buffer from its size and pointer, so the helper
        // can fill it through ref.
        var __items = MarshalInterface<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.FromAbiArray((__itemsSize, items));
        try
        {
            __retval = global::ABI.System.Collections.Generic.IReadOnlyListMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_GetMany_3(thisPtr, startIndex, ref __items);
            // Copies the filled entries into the caller's buffer, and only after that is the count
            // written, so a nonzero count is never reported without its entries.
            MarshalInterface<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.CopyManagedArray(__items, items);
            *__return_value__ = __retval;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// WinRT reports a list's element count as a uint.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_get_Size_1(System.IntPtr thisPtr, uint* __return_value__)
    {
        uint __retval = default;
        *__return_value__ = default;
        try
        {
            __retval = global::ABI.System.Collections.Generic.IReadOnlyListMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_get_Size_1(thisPtr);
            *__return_value__ = __retval;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// Hands the callbacks above to WinRT.Runtime, which builds the vtable of the list from them.
    /// </summary>
    private static unsafe bool Init()
    {
        // InitCcw takes the four pointers by position. They are listed by the number at the end of
        // each name (GetAt_0, get_Size_1, IndexOf_2, GetMany_3), not in the order they are
        // declared above. Taking a method's address with & is what needs the unsafe context.
        return global::ABI.System.Collections.Generic.IReadOnlyListMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>, IntPtr>.InitCcw(
            &Do_Abi_GetAt_0,
            &Do_Abi_get_Size_1,
            &Do_Abi_IndexOf_2,
            &Do_Abi_GetMany_3);
    }
}

static partial class IEnumerator_System_Collections_Generic_IEnumerable_global__Microsoft_UI_Xaml_DependencyObject_
{
    /// <summary>
    /// Same one-time registration as the list class, here for iterators whose elements are
    /// IEnumerable of DependencyObject.
    /// </summary>
    internal static bool Initialized => _initialized;
    private static readonly bool _initialized = Init();

    /// <summary>
    /// Advances the iterator and reports, as 1 or 0, whether an element is now current.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_MoveNext_2(System.IntPtr thisPtr, byte* __return_value__)
    {
        bool __retval = default;
        *__return_value__ = default;
        try
        {
            __retval = global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_MoveNext_2(thisPtr);
            *__return_value__ = __retval ? (byte)1 : (byte)0;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// Unlike the list version, the iterator's GetMany has no start index: it reads onward from the
    /// iterator's current position into the caller's buffer and returns how many entries it wrote.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_GetMany_3(System.IntPtr thisPtr, int __itemsSize, System.IntPtr items, uint* __return_value__)
    {
        uint __retval = default;
        *__return_value__ = default;
        // The buffer is handled as in the list's GetMany: wrapped before the call and copied back
        // after it.
        var __items = MarshalInterface<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.FromAbiArray((__itemsSize, items));
        try
        {
            __retval = global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_GetMany_3(thisPtr, ref __items);
            MarshalInterface<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.CopyManagedArray(__items, items);
            *__return_value__ = __retval;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// Converts the current element to a native interface pointer. The slot was zeroed up front, so
    /// a failure leaves null.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_get_Current_0(System.IntPtr thisPtr, System.IntPtr* __return_value__)
    {
        System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject> __retval = default;
        *__return_value__ = default;
        try
        {
            __retval = global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_get_Current_0(thisPtr);
            *__return_value__ = MarshalInterface<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.FromManaged(__retval);
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// Under the WinRT iterator contract this is false for an empty collection and once iteration
    /// has passed the last element.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_get_HasCurrent_1(System.IntPtr thisPtr, byte* __return_value__)
    {
        bool __retval = default;
        *__return_value__ = default;
        try
        {
            __retval = global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_get_HasCurrent_1(thisPtr);
            *__return_value__ = __retval ? (byte)1 : (byte)0;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// Hands the iterator callbacks above to WinRT.Runtime.
    /// </summary>
    private static unsafe bool Init()
    {
        // The order is get_Current_0, get_HasCurrent_1, MoveNext_2, GetMany_3. get_HasCurrent and
        // MoveNext share the signature (IntPtr, byte*), so swapping them would still compile; only
        // their position in this call tells them apart.
        return global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IEnumerable<global::Microsoft.UI.Xaml.DependencyObject>, IntPtr>.InitCcw(
            &Do_Abi_get_Current_0,
            &Do_Abi_get_HasCurrent_1,
            &Do_Abi_MoveNext_2,
            &Do_Abi_GetMany_3);
    }
}

static partial class IEnumerator_System_Collections_Generic_IList_global__Microsoft_UI_Xaml_DependencyObject_
{
    /// <summary>
    /// The same iterator registration for elements of type IList of DependencyObject. The element
    /// type appears in every helper and MarshalInterface call in this class, so a change to it must
    /// be made in all of them together.
    /// </summary>
    internal static bool Initialized => _initialized;
    private static readonly bool _initialized = Init();

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_MoveNext_2(System.IntPtr thisPtr, byte* __return_value__)
    {
        bool __retval = default;
        *__return_value__ = default;
        try
        {
            __retval = global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_MoveNext_2(thisPtr);
            *__return_value__ = __retval ? (byte)1 : (byte)0;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_GetMany_3(System.IntPtr thisPtr, int __itemsSize, System.IntPtr items, uint* __return_value__)
    {
        uint __retval = default;
        *__return_value__ = default;
        // The element type here is IList, so the buffer is wrapped and copied back through the
        // IList marshaler.
        var __items = MarshalInterface<global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject>>.FromAbiArray((__itemsSize, items));
        try
        {
            __retval = global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_GetMany_3(thisPtr, ref __items);
            MarshalInterface<global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject>>.CopyManagedArray(__items, items);
            *__return_value__ = __retval;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// The current element goes out through the IList form of MarshalInterface.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_get_Current_0(System.IntPtr thisPtr, System.IntPtr* __return_value__)
    {
        System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject> __retval = default;
        *__return_value__ = default;
        try
        {
            __retval = global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_get_Current_0(thisPtr);
            *__return_value__ = MarshalInterface<global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject>>.FromManaged(__retval);
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_get_HasCurrent_1(System.IntPtr thisPtr, byte* __return_value__)
    {
        bool __retval = default;
        *__return_value__ = default;
        try
        {
            __retval = global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject>>.Abi_get_HasCurrent_1(thisPtr);
            *__return_value__ = __retval ? (byte)1 : (byte)0;
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// Hands the iterator callbacks above to WinRT.Runtime.
    /// </summary>
    private static unsafe bool Init()
    {
        // The same positional order as the other iterator class applies, including the warning
        // about get_HasCurrent and MoveNext.
        return global::ABI.System.Collections.Generic.IEnumeratorMethods<global::System.Collections.Generic.IList<global::Microsoft.UI.Xaml.DependencyObject>, IntPtr>.InitCcw(
            &Do_Abi_get_Current_0,
            &Do_Abi_get_HasCurrent_1,
            &Do_Abi_MoveNext_2,
            &Do_Abi_GetMany_3);
    }
}

/* IObservableVector HELPERS ---------------------------------*/

static partial class IObservableVector_Microsoft_UI_Xaml_DependencyObject
{
    /// <summary>
    /// Unlike the classes above, this one registers only the VectorChanged event members of
    /// IObservableVector, through the ABI.Windows.Foundation.Collections helpers.
    /// </summary>
    internal static bool Initialized => _initialized;
    private static readonly bool _initialized = Init();

    /// <summary>
    /// Registers the handler that native code passes and writes the token it will later remove
    /// the handler with.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe int Do_Abi_add_VectorChanged_0(System.IntPtr thisPtr, System.IntPtr handler, global::WinRT.EventRegistrationToken* __return_value__)
    {
        *__return_value__ = default;
        // FromAbi wraps the native handler pointer in a managed VectorChangedEventHandler before
        // it is registered. The token is written only if registration succeeds, so a failure
        // leaves the default token in the out slot.
        try
        {
            *__return_value__ = global::ABI.Windows.Foundation.Collections.IObservableVectorMethods<global::Microsoft.UI.Xaml.DependencyObject>.Do_Abi_add_VectorChanged_0(thisPtr, global::ABI.Windows.Foundation.Collections.VectorChangedEventHandler<global::Microsoft.UI.Xaml.DependencyObject>.FromAbi(handler));
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// No unsafe modifier is needed: the token arrives by value and nothing is written back, so the
    /// HRESULT is the only result.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static int Do_Abi_remove_VectorChanged_1(System.IntPtr thisPtr, global::WinRT.EventRegistrationToken token)
    {
        try
        {
            // Removes the handler that was registered under this token by the add callback.
            global::ABI.Windows.Foundation.Collections.IObservableVectorMethods<global::Microsoft.UI.Xaml.DependencyObject>.Do_Abi_remove_VectorChanged_1(thisPtr, token);
        }
        catch (Exception __exception__)
        {
            ExceptionHelpers.SetErrorInfo(__exception__);
            return ExceptionHelpers.GetHRForException(__exception__);
        }
        return 0;
    }

    /// <summary>
    /// Hands the event callbacks above to the SDK projection, which builds the vtable from them.
    /// </summary>
    private static unsafe bool Init()
    {
        // Add goes in the first position and remove in the second, matching the _0 and _1 endings
        // of their names.
        return global::ABI.Windows.Foundation.Collections.IObservableVectorMethods<global::Microsoft.UI.Xaml.DependencyObject, IntPtr>.InitCcw(
            &Do_Abi_add_VectorChanged_0,
            &Do_Abi_remove_VectorChanged_1);
    }
}
