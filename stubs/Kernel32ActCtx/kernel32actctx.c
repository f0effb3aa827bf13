/* Stand-in for kernel32's activation-context functions (CreateActCtx, ActivateActCtx,
 * DeactivateActCtx, ReleaseActCtx) under Mono on Linux: the parts' DllImport of "Kernel32.dll" is
 * mapped here by Kernel32ActCtx.dll.config. There are no side-by-side manifests here: every call
 * succeeds and hands out one fixed handle and cookie. */
#include <stdint.h>

static int context;

void *CreateActCtx(void *actctx)
{
    (void)actctx;
    return &context;
}

int ActivateActCtx(void *handle, uintptr_t *cookie)
{
    (void)handle;
    if (cookie)
        *cookie = 1;
    return 1;
}

int DeactivateActCtx(uint32_t flags, uintptr_t cookie)
{
    (void)flags;
    (void)cookie;
    return 1;
}

int ReleaseActCtx(void *handle)
{
    (void)handle;
    return 1;
}
