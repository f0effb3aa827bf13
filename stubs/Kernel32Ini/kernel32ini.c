/* Stand-in for kernel32's INI-file functions (GetPrivateProfileString, GetPrivateProfileInt,
 * GetPrivateProfileSection, WritePrivateProfileString) under Mono on Linux: the parts' DllImport
 * of "kernel32" is mapped here by Kernel32Ini.dll.config. Strings arrive as UTF-8; section and key
 * names match without regard to case; backslashes in paths become slashes. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_MAX_LEN 4096

static void to_path(const char *file, char *path, size_t size)
{
    size_t i;
    snprintf(path, size, "%s", file ? file : "");
    for (i = 0; path[i]; i++)
        if (path[i] == '\\')
            path[i] = '/';
}

/* Cuts blanks and the line end from both ends of s, in place; returns the start. */
static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = '\0';
    return s;
}

/* If line is a section header, returns its name (in place), else NULL. */
static char *section_name(char *line)
{
    char *s = trim(line), *e;
    if (*s != '[' || !(e = strchr(s, ']')))
        return NULL;
    *e = '\0';
    return trim(s + 1);
}

/* Finds key in section; copies its value to out and returns 1, or returns 0. */
static int find_value(const char *section, const char *key, const char *file, char *out, size_t size)
{
    char path[LINE_MAX_LEN], line[LINE_MAX_LEN], *name, *eq;
    int in_section = 0, found = 0;
    FILE *f;
    to_path(file, path, sizeof path);
    if (!(f = fopen(path, "r")))
        return 0;
    while (!found && fgets(line, sizeof line, f)) {
        if ((name = section_name(line)) != NULL) {
            in_section = strcasecmp(name, section) == 0;
        } else if (in_section && (eq = strchr(line, '=')) != NULL) {
            *eq = '\0';
            if (strcasecmp(trim(line), key) == 0) {
                snprintf(out, size, "%s", trim(eq + 1));
                found = 1;
            }
        }
    }
    fclose(f);
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *file)
{
    char value[LINE_MAX_LEN];
    int len;
    if (!buffer || size <= 0)
        return 0;
    if (!section || !key || !find_value(section, key, file, value, sizeof value)) {
        snprintf(value, sizeof value, "%s", def ? def : "");
        memmove(value, trim(value), strlen(trim(value)) + 1);
    }
    len = (int)strlen(value);
    if (len > size - 1)
        len = size - 1;
    memcpy(buffer, value, (size_t)len);
    buffer[len] = '\0';
    return len;
}

int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
    char value[LINE_MAX_LEN];
    if (!section || !key || !find_value(section, key, file, value, sizeof value))
        return def;
    return (int)strtol(value, NULL, 10);
}

/* Copies every "key=value" line of the section, each ended by '\0', the list ended by a second
 * '\0'; returns the number of characters copied without the last '\0'. */
unsigned int GetPrivateProfileSection(const char *section, char *buffer, unsigned int size, const char *file)
{
    char path[LINE_MAX_LEN], line[LINE_MAX_LEN], *name, *entry;
    unsigned int pos = 0, len;
    int in_section = 0;
    FILE *f;
    if (!buffer || size < 2)
        return 0;
    to_path(file, path, sizeof path);
    if ((f = fopen(path, "r")) != NULL) {
        while (fgets(line, sizeof line, f)) {
            if ((name = section_name(line)) != NULL) {
                in_section = strcasecmp(name, section) == 0;
                continue;
            }
            entry = trim(line);
            if (!in_section || !*entry || *entry == ';')
                continue;
            len = (unsigned int)strlen(entry);
            if (pos + len + 2 > size) {
                fclose(f);
                buffer[pos] = buffer[pos + 1] = '\0';
                return size - 2;
            }
            memcpy(buffer + pos, entry, len + 1);
            pos += len + 1;
        }
        fclose(f);
    }
    buffer[pos] = '\0';
    if (pos == 0)
        buffer[1] = '\0';
    return pos;
}

/* Sets key to value in section (a NULL value removes the key, a NULL key the section), adding
 * the section and the file where missing; returns 1 on success, 0 on failure. */
int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char path[LINE_MAX_LEN], tmp[LINE_MAX_LEN + 8], line[LINE_MAX_LEN], copy[LINE_MAX_LEN], *name, *eq;
    int in_section = 0, seen_section = 0, done = 0;
    FILE *in, *out;
    if (!section)
        return 0;
    to_path(file, path, sizeof path);
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    if (!(out = fopen(tmp, "w")))
        return 0;
    if ((in = fopen(path, "r")) != NULL) {
        while (fgets(line, sizeof line, in)) {
            snprintf(copy, sizeof copy, "%s", line);
            if ((name = section_name(copy)) != NULL) {
                if (in_section && !done && key && value) {
                    fprintf(out, "%s=%s\n", key, value);
                    done = 1;
                }
                in_section = strcasecmp(name, section) == 0;
                seen_section |= in_section;
                if (in_section && !key)
                    continue;
            } else if (in_section) {
                if (!key)
                    continue;
                if ((eq = strchr(copy, '=')) != NULL) {
                    *eq = '\0';
                    if (strcasecmp(trim(copy), key) == 0) {
                        if (value && !done)
                            fprintf(out, "%s=%s\n", key, value);
                        done = 1;
                        continue;
                    }
                }
            }
            fputs(line, out);
            if (line[strlen(line) - 1] != '\n')
                fputc('\n', out);
        }
        fclose(in);
    }
    if (key && value && !done) {
        if (!seen_section)
            fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    fclose(out);
    return rename(tmp, path) == 0;
}

/* The wide-character (UTF-16) forms the parts call with CharSet.Unicode: arguments and results are
 * converted to and from UTF-8 and passed to the functions above. */
typedef unsigned short wchar16;

static void from_wide(const wchar16 *in, char *out, size_t size)
{
    size_t pos = 0;
    if (!in) {
        out[0] = '\0';
        return;
    }
    for (; *in && pos + 4 < size; in++) {
        unsigned int c = *in;
        if (c < 0x80) {
            out[pos++] = (char)c;
        } else if (c < 0x800) {
            out[pos++] = (char)(0xC0 | (c >> 6));
            out[pos++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[pos++] = (char)(0xE0 | (c >> 12));
            out[pos++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[pos++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[pos] = '\0';
}

/* Widens count bytes (which may hold '\0' separators) into out; returns the characters written. */
static unsigned int to_wide(const char *in, unsigned int count, wchar16 *out, unsigned int size)
{
    unsigned int i = 0, pos = 0;
    while (i < count && pos < size) {
        unsigned char c = (unsigned char)in[i];
        if (c < 0x80) {
            out[pos++] = c;
            i++;
        } else if ((c & 0xE0) == 0xC0 && i + 1 < count) {
            out[pos++] = (wchar16)(((c & 0x1F) << 6) | (in[i + 1] & 0x3F));
            i += 2;
        } else if (i + 2 < count) {
            out[pos++] = (wchar16)(((c & 0x0F) << 12) | ((in[i + 1] & 0x3F) << 6) | (in[i + 2] & 0x3F));
            i += 3;
        } else {
            i++;
        }
    }
    return pos;
}

unsigned int GetPrivateProfileSectionW(const wchar16 *section, wchar16 *buffer, unsigned int size, const wchar16 *file)
{
    char s[LINE_MAX_LEN], f[LINE_MAX_LEN], *out;
    unsigned int len;
    if (!buffer || size < 2)
        return 0;
    from_wide(section, s, sizeof s);
    from_wide(file, f, sizeof f);
    out = (char *)malloc(size * 3);
    if (!out)
        return 0;
    len = GetPrivateProfileSection(s, out, size, f);
    len = to_wide(out, len + 1, buffer, size);
    free(out);
    return len >= 1 ? len - 1 : 0;
}

int GetPrivateProfileStringW(const wchar16 *section, const wchar16 *key, const wchar16 *def,
                             wchar16 *buffer, unsigned int size, const wchar16 *file)
{
    char s[LINE_MAX_LEN], k[LINE_MAX_LEN], d[LINE_MAX_LEN], f[LINE_MAX_LEN], *out;
    int len;
    if (!buffer || size == 0)
        return 0;
    from_wide(section, s, sizeof s);
    from_wide(key, k, sizeof k);
    from_wide(def, d, sizeof d);
    from_wide(file, f, sizeof f);
    out = (char *)malloc(size * 3);
    if (!out)
        return 0;
    len = GetPrivateProfileString(s, key ? k : NULL, d, out, size, f);
    len = (int)to_wide(out, (unsigned int)len + 1, buffer, size);
    free(out);
    return len > 0 ? len - 1 : 0;
}
