/* Stand-in for the COM object plumbing that Windows' runtime gives native objects: reference
   counting, QueryInterface over an object's interfaces, and IInspectable's slots. */
#include <stdlib.h>
#include "com.h"

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IInspectable = {0xAF86E2E0, 0xB12D, 0x4C6A, {0x9C, 0x5A, 0xD7, 0xAA, 0x65, 0x10, 0x1E, 0x90}};
static const GUID IID_IAgileObject = {0x94EA2B94, 0xE9CC, 0x49E0, {0xC0, 0xFF, 0xEE, 0x64, 0xCA, 0x8F, 0x5B, 0x90}};

void *object_new(size_t size, const Class *cls, const void *const *vtbls)
{
    Object *obj = calloc(1, size);
    for (int i = 0; i < 3 && cls->iids[i]; i++)
        obj->vtbl[i] = vtbls[i];
    obj->cls = cls;
    obj->refs = 1;
    return obj;
}

HRESULT object_query(Object *obj, const GUID *iid, void **out)
{
    if (!out)
        return E_POINTER;
    *out = NULL;
    if (same_guid(iid, &IID_IUnknown) || same_guid(iid, &IID_IInspectable) || same_guid(iid, &IID_IAgileObject))
        *out = &obj->vtbl[0];
    for (int i = 0; i < 3 && obj->cls->iids[i] && !*out; i++)
        if (same_guid(iid, obj->cls->iids[i]))
            *out = &obj->vtbl[i];
    if (!*out)
        return E_NOINTERFACE;
    object_add_ref(obj);
    return S_OK;
}

uint32_t object_add_ref(Object *obj)
{
    return __atomic_add_fetch(&obj->refs, 1, __ATOMIC_SEQ_CST);
}

uint32_t object_release(Object *obj)
{
    int refs = __atomic_sub_fetch(&obj->refs, 1, __ATOMIC_SEQ_CST);
    if (refs == 0) {
        if (obj->cls->destroy)
            obj->cls->destroy(obj);
        free(obj);
    }
    return refs;
}

void *object_keep(void *iface)
{
    if (iface)
        VCALL(uint32_t (*)(void *), iface, 1)(iface);
    return iface;
}

HRESULT object_class_name(Object *obj, HSTRING *name)
{
    WCHAR text[128];
    uint32_t length = 0;
    for (const char *c = obj->cls->name; c && *c && length < 127; c++)
        text[length++] = (WCHAR)*c;
    return WindowsCreateString(text, length, name);
}

HRESULT get_iids(void *self, uint32_t *count, GUID **iids)
{
    *count = 0;
    *iids = NULL;
    return S_OK;
}

HRESULT get_trust_level(void *self, int32_t *level)
{
    *level = 0;
    return S_OK;
}
