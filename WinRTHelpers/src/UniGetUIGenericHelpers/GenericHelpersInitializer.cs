using System.Runtime.CompilerServices;

namespace WinRT.UniGetUIGenericHelpers;

/// <summary>
/// Registers the generic helpers' callbacks when the module loads, so they are in place before
/// the program hands such a collection to native code.
/// </summary>
static class GenericHelpersInitializer
{
    [ModuleInitializer]
    internal static void InitializeGenericHelpers()
    {
        _ = IReadOnlyList_System_Collections_Generic_IEnumerable_global__Microsoft_UI_Xaml_DependencyObject_.Initialized;
        _ = IEnumerator_System_Collections_Generic_IEnumerable_global__Microsoft_UI_Xaml_DependencyObject_.Initialized;
        _ = IEnumerator_System_Collections_Generic_IList_global__Microsoft_UI_Xaml_DependencyObject_.Initialized;
        _ = IObservableVector_Microsoft_UI_Xaml_DependencyObject.Initialized;
    }
}
