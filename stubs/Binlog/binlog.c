/* Stand-in for the binary logging library (binlog.dll) under Mono on Linux, for part 032's log browser: it reads the
   objects of a log file written as text, one object a line. A line "SV <name>" is a system variable object (type 72)
   with that name; any other line is an object of another type (skipped by the reader). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char **lines; uint32_t count; uint32_t next; } log_file;

typedef struct { uint32_t signature; uint16_t header_size; uint16_t header_version; uint32_t object_size;
                 uint32_t object_type; } object_header_base;

typedef struct { object_header_base base; uint32_t flags; uint16_t client; uint16_t version; uint64_t timestamp;
                 uint32_t type; uint32_t representation; uint32_t reserved1; uint32_t reserved2; uint32_t name_length;
                 uint32_t data_length; char *name; uint8_t *data; } system_variable;

typedef struct { uint32_t size; uint8_t app_id, app_major, app_minor, app_build; uint64_t file_size;
                 uint64_t uncompressed_size; uint32_t object_count; uint32_t objects_read; } file_statistics;

void *BLCreateFile(const char *file_name, uint32_t access)
{
    FILE *f = fopen(file_name, "r");
    if (!f) return (void *)-1;
    log_file *log = calloc(1, sizeof(log_file));
    char line[4096];
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (!line[0]) continue;
        log->lines = realloc(log->lines, (log->count + 1) * sizeof(char *));
        log->lines[log->count++] = strdup(line);
    }
    fclose(f);
    return log;
}

static log_file *get(void *handle) { return handle == (void *)-1 ? NULL : handle; }

int32_t BLCloseHandle(void *handle)
{
    log_file *log = get(handle);
    if (!log) return 0;
    for (uint32_t i = 0; i < log->count; i++) free(log->lines[i]);
    free(log->lines);
    free(log);
    return 1;
}

int32_t BLGetFileStatistics(void *handle, file_statistics *stats)
{
    log_file *log = get(handle);
    if (!log) return 0;
    stats->object_count = log->count;
    stats->objects_read = log->next;
    return 1;
}

int32_t BLPeekObject(void *handle, object_header_base *base)
{
    log_file *log = get(handle);
    if (!log || log->next >= log->count) return 0;
    const char *line = log->lines[log->next];
    base->signature = 0x4A424F4C;
    base->header_size = sizeof(object_header_base);
    base->header_version = 1;
    base->object_type = strncmp(line, "SV ", 3) == 0 ? 72 : 1;
    base->object_size = (uint32_t)(sizeof(system_variable) + strlen(line));
    return 1;
}

int32_t BLReadObjectSecure(void *handle, object_header_base *base, uint32_t size)
{
    log_file *log = get(handle);
    if (!log || log->next >= log->count || size < sizeof(system_variable)) return 0;
    const char *line = log->lines[log->next++];
    system_variable *var = (system_variable *)base;
    var->name = strdup(line + 3);
    var->name_length = (uint32_t)strlen(var->name);
    var->data = NULL;
    var->data_length = 0;
    return 1;
}

int32_t BLFreeObject(void *handle, object_header_base *base)
{
    system_variable *var = (system_variable *)base;
    free(var->name);
    var->name = NULL;
    return 1;
}

int32_t BLSkipObject(void *handle, object_header_base *base)
{
    log_file *log = get(handle);
    if (!log || log->next >= log->count) return 0;
    log->next++;
    return 1;
}
