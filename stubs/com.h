/* Stand-in for the pieces of the Windows headers (COM, WinRT strings) that the native stand-ins
   share: GUIDs, HRESULTs, HSTRINGs, and a small reference-counted object with up to three
   interface vtables, each answering IUnknown and IInspectable. Not Windows' own definitions. */
#ifndef STUBS_COM_H
#define STUBS_COM_H

#include <stdint.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t WCHAR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct HSTRING_ *HSTRING;

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_POINTER ((HRESULT)0x80004003)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define E_BOUNDS ((HRESULT)0x8000000B)
#define E_ILLEGAL_METHOD_CALL ((HRESULT)0x8000000E)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)

#define EXPORT __attribute__((visibility("default")))

HRESULT WindowsCreateString(const WCHAR *text, uint32_t length, HSTRING *string);
HRESULT WindowsDeleteString(HSTRING string);
const WCHAR *WindowsGetStringRawBuffer(HSTRING string, uint32_t *length);

/* Length of a NUL-terminated UTF-16 string. */
uint32_t wlen(const WCHAR *text);
/* A new HSTRING holding a copy of the NUL-terminated text (NULL gives the empty string). */
HSTRING wdup(const WCHAR *text);

static inline int same_guid(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

/* An object: vtbl[i] is the interface pointer of its i-th interface. */
typedef struct Object Object;
typedef struct {
    const char *name;             /* runtime class name, for GetRuntimeClassName */
    const GUID *iids[3];          /* the IID answered by each vtable, NULL past the last */
    void (*destroy)(Object *obj); /* frees what the object holds, not the object */
} Class;
struct Object {
    const void *vtbl[3];
    const Class *cls;
    int refs;
};

/* Allocates an object of the given size (at least sizeof(Object)) with one reference. */
void *object_new(size_t size, const Class *cls, const void *const *vtbls);
HRESULT object_query(Object *obj, const GUID *iid, void **out);
uint32_t object_add_ref(Object *obj);
uint32_t object_release(Object *obj);
/* AddRef when not NULL. */
void *object_keep(void *iface);

/* The IUnknown and IInspectable slots of the vtable at index N, as the first six entries of a
   vtable array. */
#define OBJECT_OF(self, N) ((Object *)((const void **)(self) - (N)))
#define INSPECTABLE_SLOTS(N) \
    (void *)qi##N, (void *)addref##N, (void *)release##N, \
    (void *)get_iids, (void *)get_class_name##N, (void *)get_trust_level
#define DECLARE_IUNKNOWN(N) \
    static HRESULT qi##N(void *self, const GUID *iid, void **out) { return object_query(OBJECT_OF(self, N), iid, out); } \
    static uint32_t addref##N(void *self) { return object_add_ref(OBJECT_OF(self, N)); } \
    static uint32_t release##N(void *self) { return object_release(OBJECT_OF(self, N)); } \
    static HRESULT get_class_name##N(void *self, HSTRING *name) { return object_class_name(OBJECT_OF(self, N), name); }

HRESULT object_class_name(Object *obj, HSTRING *name);
HRESULT get_iids(void *self, uint32_t *count, GUID **iids);
HRESULT get_trust_level(void *self, int32_t *level);

/* Calls slot `slot` of the interface `iface`, as a function of type `type`. */
#define VCALL(type, iface, slot) ((type)(*(void ***)(iface))[slot])

/* The server stand-in's activation factory of a runtime class, for RoGetActivationFactory. */
HRESULT server_get_activation_factory(const WCHAR *name, uint32_t length, const GUID *iid, void **factory);

#endif
