/* Stand-in for the Windows runtime functions that WinRT.Runtime and the projection import
   (api-ms-win-core-winrt-string, -winrt, -com, oleaut32, kernel32): HSTRINGs, activation
   factories looked up in the package manager server stand-in, and the COM apartment calls.
   Built into one shared object that is linked under each DLL name. */
#include <stdlib.h>
#include "com.h"

/* An HSTRING points at this header: either a heap block holding the text after it, or a
   reference string built in the caller's HSTRING_HEADER that only borrows the text. */
struct HSTRING_ {
    uint32_t reference;
    uint32_t length;
    const WCHAR *text;
};

static const WCHAR empty[1];

EXPORT HRESULT WindowsCreateString(const WCHAR *text, uint32_t length, HSTRING *string)
{
    if (!string || (!text && length))
        return E_POINTER;
    *string = NULL;
    if (length == 0)
        return S_OK;
    struct HSTRING_ *h = malloc(sizeof *h + (length + 1) * sizeof(WCHAR));
    WCHAR *copy = (WCHAR *)(h + 1);
    memcpy(copy, text, length * sizeof(WCHAR));
    copy[length] = 0;
    h->reference = 0;
    h->length = length;
    h->text = copy;
    *string = h;
    return S_OK;
}

EXPORT HRESULT WindowsCreateStringReference(const WCHAR *text, uint32_t length, void *header, HSTRING *string)
{
    if (!string || !header || (!text && length))
        return E_POINTER;
    *string = NULL;
    if (length == 0)
        return S_OK;
    struct HSTRING_ *h = header;
    h->reference = 1;
    h->length = length;
    h->text = text;
    *string = h;
    return S_OK;
}

EXPORT HRESULT WindowsDeleteString(HSTRING string)
{
    if (string && !string->reference)
        free(string);
    return S_OK;
}

EXPORT const WCHAR *WindowsGetStringRawBuffer(HSTRING string, uint32_t *length)
{
    if (length)
        *length = string ? string->length : 0;
    return string ? string->text : empty;
}

uint32_t wlen(const WCHAR *text)
{
    uint32_t length = 0;
    while (text && text[length])
        length++;
    return length;
}

HSTRING wdup(const WCHAR *text)
{
    HSTRING string;
    WindowsCreateString(text, wlen(text), &string);
    return string;
}

EXPORT HRESULT RoGetActivationFactory(HSTRING class_id, const GUID *iid, void **factory)
{
    uint32_t length;
    const WCHAR *name = WindowsGetStringRawBuffer(class_id, &length);
    return server_get_activation_factory(name, length, iid, factory);
}

EXPORT HRESULT CoIncrementMTAUsage(void **cookie)
{
    *cookie = (void *)1;
    return S_OK;
}

EXPORT HRESULT SetErrorInfo(uint32_t reserved, void *info)
{
    return S_OK;
}

/* No Windows DLL can be loaded here: callers treat NULL as "not found". */
EXPORT void *LoadLibraryExW(const WCHAR *name, void *file, uint32_t flags)
{
    return NULL;
}
