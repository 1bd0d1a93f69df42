/* Stand-in for the Visual FoxPro ODBC driver ("Microsoft Visual FoxPro Driver") that 001
   (clsFuncionesConexionFoxPro, clsConexionFox) and 002 (clsFuncionesFoxPro) reach through
   System.Data.Odbc with "Driver={...};SourceType=DBF;SourceDB=<company folder>;...".
   A unixODBC driver that only rewrites the connection string: SourceDB=<folder> becomes
   Database=<folder>/foxpro.db, the company's tables in one SQLite file. Every other ODBC call
   is Debian's SQLite ODBC driver (libsqlite3odbc.so), which this library is linked against,
   so the driver manager finds those functions through it. */
#include <dlfcn.h>
#include <sql.h>
#include <sqlext.h>
#include "winpath.h"

#ifndef SQLITE_ODBC
#define SQLITE_ODBC "libsqlite3odbc.so"
#endif
#define ARCHIVO "foxpro.db"

typedef SQLRETURN (*conecta_t)(SQLHDBC, SQLHWND, SQLCHAR *, SQLSMALLINT, SQLCHAR *, SQLSMALLINT,
                               SQLSMALLINT *, SQLUSMALLINT);

/* Builds the SQLite driver's connection string from the FoxPro one. */
static void traduce(const char *in, int len, char *out, size_t n)
{
    char cad[4096], carpeta[4096] = "", ruta[4096];
    struct stat st;
    snprintf(cad, sizeof cad, "%.*s", len == SQL_NTS ? (int)strlen(in) : len, in);
    for (char *p = cad, *q; p && *p; p = q) {
        if ((q = strchr(p, ';'))) *q++ = 0;
        char *eq = strchr(p, '=');
        while (*p == ' ') p++;
        if (eq && (size_t)(eq - p) >= 8 && strncasecmp(p, "SourceDB", 8) == 0 && (eq - p == 8 || p[8] == ' ')) {
            for (eq++; *eq == ' '; eq++) ;
            snprintf(carpeta, sizeof carpeta, "%s", eq);
            for (char *e = carpeta + strlen(carpeta); e > carpeta && e[-1] == ' '; ) *--e = 0;
        }
    }
    winpath(carpeta, ruta, sizeof ruta);
    size_t l = strlen(ruta);
    while (l > 1 && ruta[l - 1] == '/') ruta[--l] = 0;
    /* a folder that does not exist fails, as VFP does; in an existing one the file is made */
    int existe = *ruta && stat(ruta, &st) == 0 && S_ISDIR(st.st_mode);
    snprintf(out, n, "Database=%s/" ARCHIVO ";NoCreat=%d;Timeout=10000", *ruta ? ruta : "/nonexistent", !existe);
}

SQLRETURN SQL_API SQLDriverConnect(SQLHDBC dbc, SQLHWND hwnd, SQLCHAR *in, SQLSMALLINT inlen,
                                   SQLCHAR *out, SQLSMALLINT outmax, SQLSMALLINT *outlen,
                                   SQLUSMALLINT completion)
{
    static conecta_t real;
    char cad[4200];
    (void)completion;
    if (!real) {
        void *h = dlopen(SQLITE_ODBC, RTLD_LAZY);
        real = h ? (conecta_t)dlsym(h, "SQLDriverConnect") : NULL;
        if (!real) return SQL_ERROR;
    }
    traduce(in ? (const char *)in : "", in ? inlen : SQL_NTS, cad, sizeof cad);
    return real(dbc, hwnd, (SQLCHAR *)cad, SQL_NTS, out, outmax, outlen, SQL_DRIVER_NOPROMPT);
}
