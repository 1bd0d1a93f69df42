/* Shared helper of the native stand-ins (not a stand-in itself): turns a Windows path as the
   programs write it (backslashes, optional drive letter, any letter case) into a Linux path,
   the way MONO_IOMAP=all does for managed file calls, which native calls do not get. */
#ifndef WINPATH_H
#define WINPATH_H
#include <dirent.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

/* Writes the Linux form of `in` into `out` (size n). Each component that does not exist with
   the given case is replaced by an existing entry of the same name in another case. */
static void winpath(const char *in, char *out, size_t n)
{
    char tmp[4096], *p;
    struct stat st;
    snprintf(tmp, sizeof tmp, "%s", in ? in : "");
    for (p = tmp; *p; p++) if (*p == '\\') *p = '/';
    p = tmp;
    if (((p[0] | 32) >= 'a' && (p[0] | 32) <= 'z') && p[1] == ':') p += 2;   /* "C:" */
    snprintf(out, n, "%s", p);
    if (!*out || stat(out, &st) == 0) return;
    /* case-insensitive walk, component by component */
    char res[4096] = "", *save = NULL, *comp;
    if (*p == '/') strcpy(res, "/");
    for (comp = strtok_r(p, "/", &save); comp; comp = strtok_r(NULL, "/", &save)) {
        char cand[4096];
        snprintf(cand, sizeof cand, "%s%s%s", res, (*res && res[strlen(res) - 1] != '/') ? "/" : "", comp);
        if (stat(cand, &st) != 0) {
            DIR *d = opendir(*res ? res : ".");
            struct dirent *e;
            if (d) {
                while ((e = readdir(d)))
                    if (strcasecmp(e->d_name, comp) == 0) {
                        snprintf(cand, sizeof cand, "%s%s%s", res, (*res && res[strlen(res) - 1] != '/') ? "/" : "", e->d_name);
                        break;
                    }
                closedir(d);
            }
        }
        snprintf(res, sizeof res, "%s", cand);
    }
    snprintf(out, n, "%s", res);
}
#endif
