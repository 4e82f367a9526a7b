/* Stand-in for the two INI functions of Windows' kernel32.dll that cash_server imports
   (GetPrivateProfileStringW and GetPrivateProfileInt), built into libkernel32.so for Mono
   off Windows. It reads [section] key=value files; sections and keys match without regard
   to case, with spaces trimmed; a backslash in the file's path is read as '/'. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef unsigned short wchar16;

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Copies the value of key in section of file into out (size bytes); 0 when it is not there. */
static int find_value(const char *file, const char *section, const char *key, char *out, size_t size)
{
    char path[4096], line[4096], *s, *eq;
    int in_section = 0, found = 0;
    FILE *f;
    if (!file || !section || !key) return 0;
    snprintf(path, sizeof path, "%s", file);
    for (s = path; *s; s++) if (*s == '\\') *s = '/';
    if (!(f = fopen(path, "r"))) return 0;
    while (!found && fgets(line, sizeof line, f)) {
        s = trim(line);
        if (*s == '[') {
            if ((eq = strchr(s, ']'))) *eq = 0;
            in_section = strcasecmp(trim(s + 1), section) == 0;
        } else if (in_section && (eq = strchr(s, '='))) {
            *eq = 0;
            if (strcasecmp(trim(s), key) == 0) {
                snprintf(out, size, "%s", trim(eq + 1));
                found = 1;
            }
        }
    }
    fclose(f);
    return found;
}

static void to_utf8(const wchar16 *w, char *out, size_t size)
{
    size_t n = 0;
    for (; w && *w && n + 4 < size; w++) {
        unsigned c = *w;
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
}

unsigned int GetPrivateProfileStringW(const wchar16 *app, const wchar16 *key, const wchar16 *def,
                                      wchar16 *ret, unsigned int size, const wchar16 *file)
{
    char a[512], k[512], f[4096], value[4096];
    const unsigned char *s = (const unsigned char *)value;
    unsigned int n = 0;
    if (!ret || size == 0) return 0;
    to_utf8(app, a, sizeof a);
    to_utf8(key, k, sizeof k);
    to_utf8(file, f, sizeof f);
    if (!find_value(f, a, k, value, sizeof value)) {
        while (def && def[n] && n + 1 < size) { ret[n] = def[n]; n++; }
        ret[n] = 0;
        return n;
    }
    while (*s && n + 1 < size) {
        unsigned c = *s++;
        if (c >= 0xE0 && s[0] && s[1]) { c = (c & 0x0F) << 12 | (s[0] & 0x3F) << 6 | (s[1] & 0x3F); s += 2; }
        else if (c >= 0xC0 && s[0]) { c = (c & 0x1F) << 6 | (s[0] & 0x3F); s++; }
        ret[n++] = (wchar16)c;
    }
    ret[n] = 0;
    return n;
}

int GetPrivateProfileInt(const char *app, const char *key, int def, const char *file)
{
    char value[4096];
    return find_value(file, app, key, value, sizeof value) ? atoi(value) : def;
}
