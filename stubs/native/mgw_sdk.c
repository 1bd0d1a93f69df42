/* Stand-in for mgw_sdk.dll, the accounting SDK (CONTPAQ/Mastergroup) that 001 and 002 call
   through DllImport (src/SDK.cs). Only the calls the programs make: fSetNombrePAQ, fAbreEmpresa,
   fInicializaLicenseInfo, fCancelaUUID40, fCierraEmpresa, fTerminaSDK, fError. Answers are
   computed from the input; a cancellation is recorded as a line of CancelacionesSDK.txt in the
   open company folder. Error codes: see enum below; fError gives the text of each. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include "winpath.h"

enum {
    OK = 0,
    E_SIN_SISTEMA = 1,      /* fAbreEmpresa before fSetNombrePAQ (or after fTerminaSDK) */
    E_NOMBRE_PAQ = 2,       /* fSetNombrePAQ with an empty name */
    E_EMPRESA = 3,          /* fAbreEmpresa: folder does not exist */
    E_SIN_EMPRESA = 4,      /* fCancelaUUID40 without an open company */
    E_UUID = 5,             /* UUID not 8-4-4-4-12 hex digits */
    E_MOTIVO = 6,           /* motivo not 01..04 */
    E_REEMPLAZO = 7,        /* motivo 01 without a well-formed replacement UUID */
    E_PASSWORD = 8,         /* empty password */
    E_REGISTRO = 9          /* record file in the company folder cannot be written */
};

static const char *mensajes[] = {
    "Operación exitosa.",
    "El SDK no está inicializado: llame primero a fSetNombrePAQ.",
    "El nombre del sistema (fSetNombrePAQ) está vacío.",
    "No existe la carpeta de la empresa indicada.",
    "No hay una empresa abierta: llame primero a fAbreEmpresa.",
    "El UUID no es válido: se esperan 36 caracteres hexadecimales y guiones (8-4-4-4-12).",
    "El motivo de cancelación no es válido: debe ser 01, 02, 03 o 04.",
    "El motivo 01 requiere el UUID válido del comprobante que sustituye.",
    "La contraseña del certificado está vacía.",
    "No se pudo registrar la cancelación en la carpeta de la empresa."
};

static char paq[256];
static int iniciado;
static char empresa[4096];
static int abierta;

static int uuid_ok(const char *u)
{
    if (!u || strlen(u) != 36) return 0;
    for (int i = 0; i < 36; i++)
        if (i == 8 || i == 13 || i == 18 || i == 23 ? u[i] != '-' : !isxdigit((unsigned char)u[i]))
            return 0;
    return 1;
}

int fSetNombrePAQ(const char *nombre)
{
    if (!nombre || !*nombre) return E_NOMBRE_PAQ;
    snprintf(paq, sizeof paq, "%s", nombre);
    iniciado = 1;
    return OK;
}

int fInicializaSDK(void) { iniciado = 1; return OK; }

int fInicializaLicenseInfo(unsigned char sistema) { (void)sistema; return OK; }

int fAbreEmpresa(const char *dir)
{
    struct stat st;
    char ruta[4096];
    if (!iniciado) return E_SIN_SISTEMA;
    winpath(dir, ruta, sizeof ruta);
    if (!*ruta || stat(ruta, &st) != 0 || !S_ISDIR(st.st_mode)) return E_EMPRESA;
    snprintf(empresa, sizeof empresa, "%s", ruta);
    abierta = 1;
    return OK;
}

void fCierraEmpresa(void) { abierta = 0; empresa[0] = 0; }

void fTerminaSDK(void) { fCierraEmpresa(); iniciado = 0; paq[0] = 0; }

int fCancelaUUID40(const char *uuid, const char *motivo, const char *reemplaza, const char *rfc,
                   double total, const char *concepto, const char *pass, int *estatus)
{
    char archivo[4200], linea[1024];
    FILE *f;
    int previo = 0;
    if (!abierta) return E_SIN_EMPRESA;
    if (!uuid_ok(uuid)) return E_UUID;
    if (!motivo || strlen(motivo) != 2 || motivo[0] != '0' || motivo[1] < '1' || motivo[1] > '4')
        return E_MOTIVO;
    if (motivo[1] == '1' && !uuid_ok(reemplaza)) return E_REEMPLAZO;
    if (!pass || !*pass) return E_PASSWORD;
    snprintf(archivo, sizeof archivo, "%s/CancelacionesSDK.txt", empresa);
    if ((f = fopen(archivo, "r"))) {           /* already cancelled: status 202, no new line */
        while (fgets(linea, sizeof linea, f))
            if (strncasecmp(linea, uuid, 36) == 0) previo = 1;
        fclose(f);
    }
    if (!previo) {
        char fecha[32];
        time_t t = time(NULL);
        strftime(fecha, sizeof fecha, "%Y-%m-%dT%H:%M:%S", localtime(&t));
        if (!(f = fopen(archivo, "a"))) return E_REGISTRO;
        fprintf(f, "%s\t%s\t%s\t%s\t%.2f\t%s\t201\t%s\n", uuid, motivo, motivo[1] == '1' ? reemplaza : "",
                rfc ? rfc : "", total, concepto ? concepto : "", fecha);
        fclose(f);
    }
    if (estatus) *estatus = previo ? 202 : 201;
    return OK;
}

void fError(int codigo, char *mensaje, int longitud)
{
    char buf[160];
    if (!mensaje || longitud <= 0) return;
    if (codigo >= 0 && codigo < (int)(sizeof mensajes / sizeof *mensajes))
        snprintf(buf, sizeof buf, "%s", mensajes[codigo]);
    else
        snprintf(buf, sizeof buf, "Error %d desconocido del SDK.", codigo);
    snprintf(mensaje, (size_t)longitud, "%s", buf);
}
