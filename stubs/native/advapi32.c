/* Stand-in for advapi32.dll's registry calls RegOpenKeyEx, RegQueryValueEx and RegCloseKey as
   001 (src/SDK.cs, src/fSDK.cs fAbreSDK) declares them: it reads the SDK's install folder,
   value "Path", from a key under HKEY_LOCAL_MACHINE. The value comes from the environment
   variable MGW_SDK_PATH (set by the start command); without it the key does not exist. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define HKLM ((uintptr_t)0x80000002u)
#define CLAVE ((uintptr_t)0x5D1C0001u)      /* the one handle this stand-in hands out */
enum { ERROR_SUCCESS = 0, ERROR_FILE_NOT_FOUND = 2, ERROR_INVALID_HANDLE = 6, ERROR_MORE_DATA = 234 };

static const char *ruta(void) { const char *p = getenv("MGW_SDK_PATH"); return p && *p ? p : NULL; }

/* CharSet.Auto: Mono on Linux passes the key name as UTF-8; it is not inspected. */
int RegOpenKeyEx(uintptr_t hkey, const void *subkey, int opciones, int acceso, uintptr_t *res)
{
    (void)opciones; (void)acceso;
    if (res) *res = 0;
    if (hkey != HKLM || !subkey) return ERROR_INVALID_HANDLE;
    if (!ruta()) return ERROR_FILE_NOT_FOUND;
    if (res) *res = CLAVE;
    return ERROR_SUCCESS;
}

/* CharSet.Unicode: the value name and the data are UTF-16; *tam is a size in bytes. */
int RegQueryValueEx(uintptr_t hkey, const uint16_t *nombre, int reservado, uint32_t *tipo,
                    uint16_t *datos, uint32_t *tam)
{
    const char *p = ruta(), *v = "path";
    int i;
    (void)reservado;
    if (hkey != CLAVE || !p) return ERROR_INVALID_HANDLE;
    for (i = 0; nombre && nombre[i] && v[i]; i++)           /* value name "Path", any case */
        if ((nombre[i] | 32) != v[i]) break;
    if (!nombre || nombre[i] || v[i]) return ERROR_FILE_NOT_FOUND;
    if (tipo) *tipo = 1;                                      /* REG_SZ */
    /* UTF-8 -> UTF-16 */
    uint16_t w[4096];
    size_t n = 0;
    for (const unsigned char *s = (const unsigned char *)p; *s && n < 4094;) {
        uint32_t c = *s++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra) c &= 0x3F >> extra;
        while (extra-- && (*s & 0xC0) == 0x80) c = (c << 6) | (*s++ & 0x3F);
        if (c > 0xFFFF) { c -= 0x10000; w[n++] = 0xD800 | (c >> 10); c = 0xDC00 | (c & 0x3FF); }
        w[n++] = (uint16_t)c;
    }
    w[n++] = 0;
    uint32_t bytes = (uint32_t)(n * 2);
    if (!tam) return datos ? ERROR_INVALID_HANDLE : ERROR_SUCCESS;
    if (!datos) { *tam = bytes; return ERROR_SUCCESS; }
    if (*tam < bytes) { *tam = bytes; return ERROR_MORE_DATA; }
    memcpy(datos, w, bytes);
    *tam = bytes;
    return ERROR_SUCCESS;
}

int RegCloseKey(uintptr_t hkey) { return hkey == CLAVE || hkey == HKLM ? ERROR_SUCCESS : ERROR_INVALID_HANDLE; }
