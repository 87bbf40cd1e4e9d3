/* Stand-in for the Windows Package Manager's out-of-process COM server (Microsoft.Management.
   Deployment) and for winrtact.dll's manual activation, as far as the projection calls them:
   authentication arguments and info, catalog packages with their versions, and installed status
   checks. StubServer_* export how a caller receives such objects from the server (a package as a
   search returns it, an authentication info as a catalog returns it). */
#include <pthread.h>
#include <stdlib.h>
#include "com.h"

static const GUID IID_IActivationFactory = {0x00000035, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IAsyncInfo = {0x00000036, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IAuthenticationArguments = {0xE30AB203, 0x7DF5, 0x5B44, {0x92, 0x18, 0x2E, 0xE8, 0x66, 0xF2, 0x41, 0xA0}};
static const GUID IID_IAuthenticationInfo = {0x986A1A9D, 0x84E6, 0x56DC, {0xB1, 0x95, 0x3B, 0x64, 0x0D, 0xD4, 0x47, 0x0A}};
static const GUID IID_IMicrosoftEntraIdAuthenticationInfo = {0x516F86E9, 0xBDAE, 0x5F81, {0x85, 0x84, 0x17, 0xCA, 0xDC, 0x7B, 0x13, 0xCF}};
static const GUID IID_ICatalogPackage = {0x7ACEAB52, 0x4735, 0x53D5, {0x8F, 0xD1, 0x8C, 0xF7, 0xF6, 0x48, 0x38, 0xDC}};
static const GUID IID_ICatalogPackage2 = {0x814E6641, 0x24FD, 0x5AE0, {0xA2, 0xE1, 0xE0, 0xC2, 0xDC, 0x40, 0x7E, 0x1C}};
static const GUID IID_IPackageVersionInfo = {0x13202AE0, 0x8F11, 0x58DD, {0xA9, 0x1C, 0x91, 0x7D, 0xF7, 0x5C, 0x6D, 0xC0}};
static const GUID IID_IPackageVersionId = {0x75A4B385, 0xEE41, 0x5607, {0xA6, 0xC3, 0xEB, 0x4D, 0xCB, 0x34, 0x80, 0x93}};
static const GUID IID_ICheckInstalledStatusResult = {0x0D7F2E40, 0x647A, 0x5996, {0xAC, 0x36, 0xA0, 0x78, 0x67, 0x51, 0xDD, 0x4F}};
static const GUID IID_IVectorView_PackageVersionId = {0x80E3FFEC, 0xCB53, 0x52D8, {0x9B, 0xC7, 0x00, 0x5B, 0xA4, 0x63, 0x46, 0x95}};
static const GUID IID_IIterable_PackageVersionId = {0x173CDBED, 0x8EC2, 0x5DB7, {0xBC, 0xAE, 0x54, 0x9C, 0xF7, 0x7B, 0xD7, 0x71}};
static const GUID IID_IIterator_PackageVersionId = {0x273E51C6, 0x0577, 0x53A7, {0xAA, 0x50, 0xFE, 0xD1, 0x3A, 0x87, 0xF3, 0xDD}};
static const GUID IID_IAsyncOperation_CheckInstalledStatusResult = {0xFDEB2BAD, 0xE07B, 0x58E4, {0xB5, 0x98, 0xC9, 0xF0, 0x49, 0x17, 0x21, 0x7E}};
static const GUID CLSID_AuthenticationArguments = {0xBA580786, 0xBDE3, 0x4F6C, {0xB8, 0xF3, 0x44, 0x69, 0x8A, 0xC8, 0x71, 0x1A}};

DECLARE_IUNKNOWN(0)
DECLARE_IUNKNOWN(1)

/* Returns an interface pointer (+1) through out, NULL staying NULL. */
static HRESULT give(void *iface, void **out)
{
    if (!out)
        return E_POINTER;
    *out = object_keep(iface);
    return S_OK;
}

static HRESULT give_string(HSTRING string, HSTRING *out)
{
    uint32_t length;
    const WCHAR *text = WindowsGetStringRawBuffer(string, &length);
    return out ? WindowsCreateString(text, length, out) : E_POINTER;
}

/* ---- AuthenticationArguments and its activation factory ---- */

typedef struct {
    Object base;
    int32_t mode;
    HSTRING account;
} AuthenticationArguments;

static void authentication_arguments_destroy(Object *obj)
{
    WindowsDeleteString(((AuthenticationArguments *)obj)->account);
}

static HRESULT get_mode(AuthenticationArguments *self, int32_t *value) { *value = self->mode; return S_OK; }
static HRESULT put_mode(AuthenticationArguments *self, int32_t value) { self->mode = value; return S_OK; }
static HRESULT get_account(AuthenticationArguments *self, HSTRING *value) { return give_string(self->account, value); }

static HRESULT put_account(AuthenticationArguments *self, HSTRING value)
{
    /* The caller may pass a reference string that lives only during this call: keep a copy. */
    HSTRING copy;
    HRESULT hr = give_string(value, &copy);
    if (hr < 0)
        return hr;
    WindowsDeleteString(self->account);
    self->account = copy;
    return S_OK;
}

static const Class authentication_arguments_class = {
    "Microsoft.Management.Deployment.AuthenticationArguments", {&IID_IAuthenticationArguments}, authentication_arguments_destroy};
static const void *const authentication_arguments_vtbl[] = {
    INSPECTABLE_SLOTS(0), (void *)get_mode, (void *)put_mode, (void *)get_account, (void *)put_account};

static HRESULT activate_authentication_arguments(void *self, void **instance)
{
    const void *vtbls[] = {authentication_arguments_vtbl};
    if (!instance)
        return E_POINTER;
    *instance = object_new(sizeof(AuthenticationArguments), &authentication_arguments_class, vtbls);
    return S_OK;
}

static const Class authentication_arguments_factory_class = {
    "Microsoft.Management.Deployment.AuthenticationArguments", {&IID_IActivationFactory}, NULL};
static const void *const authentication_arguments_factory_vtbl[] = {
    INSPECTABLE_SLOTS(0), (void *)activate_authentication_arguments};

static const WCHAR authentication_arguments_name[] = u"Microsoft.Management.Deployment.AuthenticationArguments";

HRESULT server_get_activation_factory(const WCHAR *name, uint32_t length, const GUID *iid, void **factory)
{
    const void *vtbls[] = {authentication_arguments_factory_vtbl};
    *factory = NULL;
    if (length != wlen(authentication_arguments_name) || memcmp(name, authentication_arguments_name, length * sizeof(WCHAR)))
        return REGDB_E_CLASSNOTREG;
    Object *obj = object_new(sizeof(Object), &authentication_arguments_factory_class, vtbls);
    HRESULT hr = object_query(obj, iid, factory);
    object_release(obj);
    return hr;
}

/* winrtact.dll: creates the server's object of the class id, queried for iid. */
EXPORT HRESULT WinGetServerManualActivation_CreateInstance(const GUID *clsid, const GUID *iid, uint32_t flags, void **out)
{
    void *instance;
    if (!out)
        return E_POINTER;
    *out = NULL;
    if (!same_guid(clsid, &CLSID_AuthenticationArguments))
        return REGDB_E_CLASSNOTREG;
    activate_authentication_arguments(NULL, &instance);
    HRESULT hr = object_query(instance, iid, out);
    object_release(instance);
    return hr;
}

/* ---- AuthenticationInfo ---- */

typedef struct {
    Object base;
    int32_t type;
    Object *entra;
} AuthenticationInfo;

static void authentication_info_destroy(Object *obj)
{
    AuthenticationInfo *self = (AuthenticationInfo *)obj;
    if (self->entra)
        object_release(self->entra);
}

static HRESULT get_authentication_type(AuthenticationInfo *self, int32_t *value) { *value = self->type; return S_OK; }
static HRESULT get_entra(AuthenticationInfo *self, void **value) { return give(self->entra, value); }

static const Class authentication_info_class = {
    "Microsoft.Management.Deployment.AuthenticationInfo", {&IID_IAuthenticationInfo}, authentication_info_destroy};
static const void *const authentication_info_vtbl[] = {
    INSPECTABLE_SLOTS(0), (void *)get_authentication_type, (void *)get_entra};
static const Class entra_class = {
    "Microsoft.Management.Deployment.MicrosoftEntraIdAuthenticationInfo", {&IID_IMicrosoftEntraIdAuthenticationInfo}, NULL};
static const void *const inspectable_vtbl[] = {INSPECTABLE_SLOTS(0)};

/* An authentication info as a catalog gives it: types MicrosoftEntraId (2) and
   MicrosoftEntraIdForAzureBlobStorage (3) carry Microsoft Entra ID info, the others none. */
EXPORT HRESULT StubServer_CreateAuthenticationInfo(int32_t type, void **info)
{
    const void *vtbls[] = {authentication_info_vtbl}, *entra_vtbls[] = {inspectable_vtbl};
    AuthenticationInfo *self = object_new(sizeof(AuthenticationInfo), &authentication_info_class, vtbls);
    self->type = type;
    if (type == 2 || type == 3)
        self->entra = object_new(sizeof(Object), &entra_class, entra_vtbls);
    *info = self;
    return S_OK;
}

/* ---- CatalogPackage, its versions and installed status ---- */

static const Class version_id_class = {"Microsoft.Management.Deployment.PackageVersionId", {&IID_IPackageVersionId}, NULL};
static const Class version_info_class = {"Microsoft.Management.Deployment.PackageVersionInfo", {&IID_IPackageVersionInfo}, NULL};

typedef struct {
    Object base;
    uint32_t check_types;
} CheckInstalledStatusResult;

static const Class status_result_class = {
    "Microsoft.Management.Deployment.CheckInstalledStatusResult", {&IID_ICheckInstalledStatusResult}, NULL};

typedef struct {
    Object base;
    HSTRING id, name;
    uint32_t count;
    HSTRING *versions;     /* available versions, as given */
    Object **version_ids;  /* a PackageVersionId for each available version */
    Object **version_infos; /* a PackageVersionInfo for each available version */
    HSTRING installed;     /* NULL when not installed */
    Object *installed_info;
} Package;

/* Compares dotted versions number by number; a missing part counts as 0. */
static int compare_versions(HSTRING a, HSTRING b)
{
    uint32_t la, lb, i = 0, j = 0;
    const WCHAR *x = WindowsGetStringRawBuffer(a, &la), *y = WindowsGetStringRawBuffer(b, &lb);
    while (i < la || j < lb) {
        uint64_t m = 0, n = 0;
        for (; i < la && x[i] != '.'; i++)
            m = m * 10 + (x[i] - '0');
        for (; j < lb && y[j] != '.'; j++)
            n = n * 10 + (y[j] - '0');
        if (m != n)
            return m < n ? -1 : 1;
        i++, j++;
    }
    return 0;
}

/* Index of the newest available version, -1 when there is none. */
static int newest(Package *self)
{
    int best = -1;
    for (uint32_t i = 0; i < self->count; i++)
        if (best < 0 || compare_versions(self->versions[i], self->versions[best]) > 0)
            best = i;
    return best;
}

static HRESULT get_id(Package *self, HSTRING *value) { return give_string(self->id, value); }
static HRESULT get_name(Package *self, HSTRING *value) { return give_string(self->name, value); }
static HRESULT get_installed_version(Package *self, void **value) { return give(self->installed_info, value); }
static HRESULT get_available_versions(Package *self, void **value);

static HRESULT get_default_install_version(Package *self, void **value)
{
    int i = newest(self);
    return give(i < 0 ? NULL : self->version_infos[i], value);
}

static HRESULT get_package_version_info(Package *self, void *key, void **value)
{
    for (uint32_t i = 0; i < self->count; i++)
        if (key == (void *)self->version_ids[i])
            return give(self->version_infos[i], value);
    return E_INVALIDARG;
}

static HRESULT get_is_update_available(Package *self, uint8_t *value)
{
    int i = newest(self);
    *value = self->installed && i >= 0 && compare_versions(self->versions[i], self->installed) > 0;
    return S_OK;
}

static HRESULT check_installed_status(void *self, uint32_t check_types, void **result)
{
    const void *vtbls[] = {inspectable_vtbl};
    CheckInstalledStatusResult *status = object_new(sizeof *status, &status_result_class, vtbls);
    status->check_types = check_types;
    *result = status;
    return S_OK;
}

static HRESULT check_all_installed_status(void *self, void **result)
{
    return check_installed_status(self, 31 /* InstalledStatusType.AllChecks */, result);
}

static HRESULT check_installed_status_async(void *self, uint32_t check_types, void **operation);

static HRESULT check_all_installed_status_async(void *self, void **operation)
{
    return check_installed_status_async(self, 31, operation);
}

static void package_destroy(Object *obj)
{
    Package *self = (Package *)obj;
    for (uint32_t i = 0; i < self->count; i++) {
        WindowsDeleteString(self->versions[i]);
        object_release(self->version_ids[i]);
        object_release(self->version_infos[i]);
    }
    free(self->versions);
    free(self->version_ids);
    free(self->version_infos);
    if (self->installed_info)
        object_release(self->installed_info);
    WindowsDeleteString(self->installed);
    WindowsDeleteString(self->id);
    WindowsDeleteString(self->name);
}

static const Class package_class = {
    "Microsoft.Management.Deployment.CatalogPackage", {&IID_ICatalogPackage, &IID_ICatalogPackage2}, package_destroy};
static const void *const package_vtbl[] = {
    INSPECTABLE_SLOTS(0), (void *)get_id, (void *)get_name, (void *)get_installed_version, (void *)get_available_versions,
    (void *)get_default_install_version, (void *)get_package_version_info, (void *)get_is_update_available};
/* ICatalogPackage2's methods get the package's second interface pointer. */
static HRESULT check_installed_status_2(void *self, uint32_t check_types, void **result) { return check_installed_status(OBJECT_OF(self, 1), check_types, result); }
static HRESULT check_all_installed_status_2(void *self, void **result) { return check_all_installed_status(OBJECT_OF(self, 1), result); }
static HRESULT check_installed_status_async_2(void *self, uint32_t check_types, void **operation) { return check_installed_status_async(OBJECT_OF(self, 1), check_types, operation); }
static HRESULT check_all_installed_status_async_2(void *self, void **operation) { return check_all_installed_status_async(OBJECT_OF(self, 1), operation); }
static const void *const package2_vtbl[] = {
    INSPECTABLE_SLOTS(1), (void *)check_installed_status_async_2, (void *)check_installed_status_2,
    (void *)check_all_installed_status_async_2, (void *)check_all_installed_status_2};

/* A package as a search gives it: installed is NULL when the package is not installed. */
EXPORT HRESULT StubServer_CreatePackage(const WCHAR *id, const WCHAR *name, const WCHAR *installed,
                                        const WCHAR *const *versions, uint32_t count, void **package)
{
    const void *vtbls[] = {package_vtbl, package2_vtbl}, *version_vtbls[] = {inspectable_vtbl};
    Package *self = object_new(sizeof(Package), &package_class, vtbls);
    self->id = wdup(id);
    self->name = wdup(name);
    self->count = count;
    self->versions = calloc(count + 1, sizeof(HSTRING));
    self->version_ids = calloc(count + 1, sizeof(Object *));
    self->version_infos = calloc(count + 1, sizeof(Object *));
    for (uint32_t i = 0; i < count; i++) {
        self->versions[i] = wdup(versions[i]);
        self->version_ids[i] = object_new(sizeof(Object), &version_id_class, version_vtbls);
        self->version_infos[i] = object_new(sizeof(Object), &version_info_class, version_vtbls);
    }
    if (installed) {
        self->installed = wdup(installed);
        for (uint32_t i = 0; i < count && !self->installed_info; i++)
            if (compare_versions(self->versions[i], self->installed) == 0)
                self->installed_info = object_keep(self->version_infos[i]);
        if (!self->installed_info)
            self->installed_info = object_new(sizeof(Object), &version_info_class, version_vtbls);
    }
    *package = self;
    return S_OK;
}

/* ---- The available versions: IVectorView, IIterable and IIterator of PackageVersionId, as far
   as WinRT.Runtime reads them (no IndexOf or GetMany) ---- */

typedef struct {
    Object base;
    Package *package;
} Vector;

typedef struct {
    Object base;
    Package *package;
    uint32_t index;
} Iterator;

static void vector_destroy(Object *obj) { object_release(&((Vector *)obj)->package->base); }

static HRESULT vector_get_at(Vector *self, uint32_t index, void **item)
{
    if (index >= self->package->count)
        return E_BOUNDS;
    return give(self->package->version_ids[index], item);
}

static HRESULT vector_get_size(Vector *self, uint32_t *size) { *size = self->package->count; return S_OK; }

static void iterator_destroy(Object *obj) { object_release(&((Iterator *)obj)->package->base); }

static HRESULT iterator_get_current(Iterator *self, void **item)
{
    if (self->index >= self->package->count)
        return E_BOUNDS;
    return give(self->package->version_ids[self->index], item);
}

static HRESULT iterator_has_current(Iterator *self, uint8_t *value) { *value = self->index < self->package->count; return S_OK; }

static HRESULT iterator_move_next(Iterator *self, uint8_t *value)
{
    if (self->index < self->package->count)
        self->index++;
    return iterator_has_current(self, value);
}

static const Class iterator_class = {NULL, {&IID_IIterator_PackageVersionId}, iterator_destroy};
static const void *const iterator_vtbl[] = {
    INSPECTABLE_SLOTS(0), (void *)iterator_get_current, (void *)iterator_has_current, (void *)iterator_move_next};

static HRESULT vector_first(void *self, void **iterator)
{
    const void *vtbls[] = {iterator_vtbl};
    Iterator *it = object_new(sizeof(Iterator), &iterator_class, vtbls);
    it->package = ((Vector *)OBJECT_OF(self, 1))->package;
    object_add_ref(&it->package->base);
    *iterator = it;
    return S_OK;
}

static const Class vector_class = {NULL, {&IID_IVectorView_PackageVersionId, &IID_IIterable_PackageVersionId}, vector_destroy};
static const void *const vector_vtbl[] = {
    INSPECTABLE_SLOTS(0), (void *)vector_get_at, (void *)vector_get_size};
static const void *const iterable_vtbl[] = {INSPECTABLE_SLOTS(1), (void *)vector_first};

static HRESULT get_available_versions(Package *self, void **value)
{
    const void *vtbls[] = {vector_vtbl, iterable_vtbl};
    Vector *vector = object_new(sizeof(Vector), &vector_class, vtbls);
    vector->package = self;
    object_add_ref(&self->base);
    *value = vector;
    return S_OK;
}

/* ---- IAsyncOperation<CheckInstalledStatusResult> ---- */

/* The check runs on a thread of its own; when it is done, the operation holds the result and
   calls the completion handler, whether that was set before or after. */
typedef struct {
    Object base;
    pthread_mutex_t lock;
    uint32_t check_types;
    int32_t status; /* Started 0, Completed 1 */
    void *result;
    void *handler;
} Operation;

static void operation_destroy(Object *obj)
{
    Operation *self = (Operation *)obj;
    if (self->result)
        object_release(self->result);
    if (self->handler)
        VCALL(uint32_t (*)(void *), self->handler, 2)(self->handler);
    pthread_mutex_destroy(&self->lock);
}

static void operation_call_handler(Operation *self, void *handler)
{
    if (handler)
        VCALL(HRESULT (*)(void *, void *, int32_t), handler, 3)(handler, self, 1 /* Completed */);
}

static void *operation_run(void *arg)
{
    Operation *self = arg;
    void *result;
    check_installed_status(NULL, self->check_types, &result);
    pthread_mutex_lock(&self->lock);
    self->result = result;
    self->status = 1;
    void *handler = self->handler;
    pthread_mutex_unlock(&self->lock);
    operation_call_handler(self, handler);
    object_release(&self->base);
    return NULL;
}

static HRESULT operation_put_completed(Operation *self, void *handler)
{
    pthread_mutex_lock(&self->lock);
    HRESULT hr = self->handler ? E_ILLEGAL_METHOD_CALL : S_OK;
    if (hr == S_OK)
        self->handler = object_keep(handler);
    int done = self->status == 1;
    pthread_mutex_unlock(&self->lock);
    if (hr == S_OK && done)
        operation_call_handler(self, handler);
    return hr;
}

static HRESULT operation_get_completed(Operation *self, void **handler)
{
    pthread_mutex_lock(&self->lock);
    HRESULT hr = give(self->handler, handler);
    pthread_mutex_unlock(&self->lock);
    return hr;
}

static HRESULT operation_get_results(Operation *self, void **result)
{
    pthread_mutex_lock(&self->lock);
    HRESULT hr = self->status == 1 ? give(self->result, result) : E_ILLEGAL_METHOD_CALL;
    pthread_mutex_unlock(&self->lock);
    return hr;
}

static HRESULT info_get_id(void *self, uint32_t *id) { *id = 1; return S_OK; }

static HRESULT info_get_status(void *self, int32_t *status)
{
    Operation *op = (Operation *)OBJECT_OF(self, 1);
    pthread_mutex_lock(&op->lock);
    *status = op->status;
    pthread_mutex_unlock(&op->lock);
    return S_OK;
}

static const Class operation_class = {NULL, {&IID_IAsyncOperation_CheckInstalledStatusResult, &IID_IAsyncInfo}, operation_destroy};
static const void *const operation_vtbl[] = {INSPECTABLE_SLOTS(0), (void *)operation_put_completed, (void *)operation_get_completed, (void *)operation_get_results};
static const void *const async_info_vtbl[] = {INSPECTABLE_SLOTS(1), (void *)info_get_id, (void *)info_get_status};

static HRESULT check_installed_status_async(void *self, uint32_t check_types, void **operation)
{
    const void *vtbls[] = {operation_vtbl, async_info_vtbl};
    pthread_t thread;
    Operation *op = object_new(sizeof(Operation), &operation_class, vtbls);
    pthread_mutex_init(&op->lock, NULL);
    op->check_types = check_types;
    object_add_ref(&op->base); /* held by the thread until it is done */
    pthread_create(&thread, NULL, operation_run, op);
    pthread_detach(thread);
    *operation = op;
    return S_OK;
}
