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
