/* Stand-in for kernel32's CreateFileW under Mono on Linux, for a caller that only checks whether a
 * file can be opened for reading (part 018's file watchers), and for QueryPerformanceFrequency and
 * QueryPerformanceCounter (part 021's time stamps): the parts' DllImport of "kernel32.dll"
 * is mapped here by Kernel32File.dll.config. The path arrives as UTF-16; backslashes become slashes.
 * The file is opened and closed at once; the result is a pseudo handle (not a file of this process),
 * or INVALID_HANDLE_VALUE (-1) when the file cannot be opened. Share modes are not emulated.
 * The performance counter is the system's monotonic clock in nanoseconds. */
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <time.h>
#include <unistd.h>

#define PSEUDO_HANDLE ((intptr_t)0x7ffffff0)

static void to_utf8(const uint16_t *in, char *out, size_t size)
{
    size_t n = 0;
    while (in && *in && n + 4 < size) {
        uint32_t c = *in++;
        if (c >= 0xD800 && c < 0xDC00 && *in >= 0xDC00 && *in < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*in++ - 0xDC00);
        if (c == '\\')
            c = '/';
        if (c < 0x80) {
            out[n++] = (char)c;
        } else if (c < 0x800) {
            out[n++] = (char)(0xC0 | (c >> 6));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            out[n++] = (char)(0xE0 | (c >> 12));
            out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        } else {
            out[n++] = (char)(0xF0 | (c >> 18));
            out[n++] = (char)(0x80 | ((c >> 12) & 0x3F));
            out[n++] = (char)(0x80 | ((c >> 6) & 0x3F));
            out[n++] = (char)(0x80 | (c & 0x3F));
        }
    }
    out[n] = '\0';
}

intptr_t CreateFileW(const uint16_t *fileName, uint32_t desiredAccess, uint32_t shareMode, void *securityAttributes,
                     uint32_t creationDisposition, uint32_t flagsAndAttributes, void *templateFile)
{
    char path[4096];
    int fd;
    to_utf8(fileName, path, sizeof(path));
    fd = open(path, O_RDONLY);
    if (fd < 0)
        return -1;
    close(fd);
    return PSEUDO_HANDLE;
}

int QueryPerformanceFrequency(int64_t *frequency)
{
    *frequency = 1000000000;
    return 1;
}

int QueryPerformanceCounter(int64_t *count)
{
    struct timespec ts;
    if (clock_gettime(CLOCK_MONOTONIC, &ts) != 0)
        return 0;
    *count = (int64_t)ts.tv_sec * 1000000000 + ts.tv_nsec;
    return 1;
}
