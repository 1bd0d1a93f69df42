/* Stand-in for kernel32.dll's SetCurrentDirectory (001 and 002 src/SDK.cs) and
   GetPrivateProfileString / WritePrivateProfileString (002 src/clsAdministradorINI.cs):
   changes the process's directory, and reads and writes real INI files. Paths may be written
   the Windows way (backslashes, drive letter, other letter case). Sections and keys match
   without regard to case, as in Windows. */
#include <ctype.h>
#include <stdint.h>
#include <stdlib.h>
#include <unistd.h>
#include "winpath.h"

int SetCurrentDirectory(const char *dir)
{
    char ruta[4096];
    winpath(dir, ruta, sizeof ruta);
    return *ruta && chdir(ruta) == 0;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    for (e = s + strlen(s); e > s && isspace((unsigned char)e[-1]); e--) ;
    *e = 0;
    return s;
}

/* Reads the whole file; lines are split in place. Returns the line count (0 if missing). */
static int leer(const char *ruta, char **texto, char ***lineas)
{
    FILE *f = fopen(ruta, "rb");
    long n = 0;
    int c = 0;
    *texto = NULL; *lineas = NULL;
    if (!f) return 0;
    fseek(f, 0, SEEK_END); n = ftell(f); rewind(f);
    *texto = calloc((size_t)n + 2, 1);
    n = (long)fread(*texto, 1, (size_t)n, f);
    fclose(f);
    *lineas = calloc((size_t)n + 2, sizeof **lineas);
    for (char *p = *texto, *q; *p; p = q) {
        q = p + strcspn(p, "\n");
        if (*q) *q++ = 0;
        if (q > p && q[-1] == 0 && q - 2 >= p && q[-2] == '\r') q[-2] = 0;
        (*lineas)[c++] = p;
    }
    return c;
}

/* If line is "[name]" returns the trimmed name (in a static buffer), else NULL. */
static const char *seccion(const char *l)
{
    static char b[1024];
    snprintf(b, sizeof b, "%s", l);
    char *s = trim(b), *e = strchr(s, ']');
    if (*s != '[' || !e) return NULL;
    *e = 0;
    return trim(s + 1);
}

/* If line is "key=value", splits it into copies; returns 0 otherwise. */
static int clave(const char *l, char *k, char *v, size_t n)
{
    char b[4096], *eq;
    snprintf(b, sizeof b, "%s", l);
    char *s = trim(b);
    if (!*s || *s == ';' || *s == '[' || !(eq = strchr(s, '='))) return 0;
    *eq = 0;
    snprintf(k, n, "%s", trim(s));
    char *val = trim(eq + 1);
    size_t len = strlen(val);
    if (len >= 2 && (val[0] == '"' || val[0] == '\'') && val[len - 1] == val[0]) { val[len - 1] = 0; val++; }
    snprintf(v, n, "%s", val);
    return 1;
}

/* Copies src to dst the Windows way: a list (double NUL) or a string truncated to size-1. */
static int copiar(char *dst, int size, const char *src, size_t len, int lista)
{
    if (!dst || size <= 0) return 0;
    if (!lista) {
        size_t m = len < (size_t)size - 1 ? len : (size_t)size - 1;
        memcpy(dst, src, m); dst[m] = 0;
        return (int)m;
    }
    if (size < 2) { dst[0] = 0; return 0; }                /* len counts each name's NUL */
    if (len + 1 <= (size_t)size) { memcpy(dst, src, len); dst[len] = 0; if (!len && size > 1) dst[1] = 0; return (int)len; }
    memcpy(dst, src, (size_t)size - 2); dst[size - 2] = 0; dst[size - 1] = 0;
    return size - 2;
}

int GetPrivateProfileString(const char *sec, const char *key, const char *def, char *ret, int size,
                            const char *file)
{
    char ruta[4096], k[4096], v[4096], *texto, **ln, lista[16384];
    size_t nl = 0;
    int n = leer((winpath(file, ruta, sizeof ruta), ruta), &texto, &ln), dentro = 0, r = -1;
    const char *s;
    for (int i = 0; i < n && r < 0; i++) {
        if ((s = seccion(ln[i]))) {
            dentro = sec && strcasecmp(s, sec) == 0;
            if (!sec && nl + strlen(s) + 2 < sizeof lista) { strcpy(lista + nl, s); nl += strlen(s) + 1; }
        } else if (dentro && clave(ln[i], k, v, sizeof k)) {
            if (!key) {
                if (nl + strlen(k) + 2 < sizeof lista) { strcpy(lista + nl, k); nl += strlen(k) + 1; }
            } else if (strcasecmp(k, key) == 0)
                r = copiar(ret, size, v, strlen(v), 0);
        }
    }
    free(texto); free(ln);
    if (!sec || !key) return copiar(ret, size, lista, nl, 1);
    if (r >= 0) return r;
    snprintf(v, sizeof v, "%s", def ? def : "");
    char *d = v + strlen(v);
    while (d > v && d[-1] == ' ') *--d = 0;               /* Windows drops trailing blanks */
    return copiar(ret, size, v, strlen(v), 0);
}

/* key NULL deletes the section, val NULL deletes the key; otherwise sets or adds the key,
   adding the section at the end when missing. Creates the file, not its folder. */
int64_t WritePrivateProfileString(const char *sec, const char *key, const char *val, const char *file)
{
    char ruta[4096], k[4096], v[4096], *texto, **ln;
    const char *s;
    int n, dentro = 0, hecho = 0;
    FILE *f;
    if (!sec) return 0;
    winpath(file, ruta, sizeof ruta);
    n = leer(ruta, &texto, &ln);
    char *tmp = malloc(strlen(ruta) + 8);
    sprintf(tmp, "%s.tmp~", ruta);
    if (!(f = fopen(tmp, "w"))) { free(texto); free(ln); free(tmp); return 0; }
    for (int i = 0; i <= n; i++) {
        int fin = i == n, es = !fin && (s = seccion(ln[i])) != NULL;
        if ((fin || es) && dentro && !hecho && key && val) {   /* key missing: add it after the last line of the section */
            fprintf(f, "%s=%s\n", key, val); hecho = 1;
        }
        if (fin) break;
        if (es) {
            dentro = strcasecmp(s, sec) == 0;
            if (dentro && !key) continue;                     /* delete section */
        } else if (dentro) {
            if (!key) continue;
            if (clave(ln[i], k, v, sizeof k) && strcasecmp(k, key) == 0) {
                if (val && !hecho) fprintf(f, "%s=%s\n", k, val);
                hecho = 1;
                continue;
            }
        }
        fprintf(f, "%s\n", ln[i]);
    }
    if (!hecho && key && val) fprintf(f, "[%s]\n%s=%s\n", sec, key, val);
    free(texto); free(ln);
    if (fclose(f) != 0 || rename(tmp, ruta) != 0) { unlink(tmp); free(tmp); return 0; }
    free(tmp);
    return 1;
}
