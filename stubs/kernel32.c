/*
 * Stand-in for the parts of Windows' kernel32 that BLDC calls, built as libkernel32.so beside
 * BLDC.exe and reached under Mono through the dllmap in BLDC.exe.config.
 *  - GetPrivateProfileString / WritePrivateProfileString: Windows-style INI files ([section],
 *    key=value, ';' comments), names matched case-insensitively.
 *  - CreateFile ... GetLastError: a serial device driven through termios; a handle is the file
 *    descriptor.
 * File names follow Windows: '\' is a separator and each part of a path matches case-insensitively.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/ioctl.h>
#include <sys/time.h>
#include <termios.h>
#include <unistd.h>

#define MAX_HANDLES 1024

typedef struct {
    int DCBlength;
    int BaudRate;
    unsigned int flags;
    unsigned short wReserved, XonLim, XoffLim;
    unsigned char ByteSize, Parity, StopBits;
    char XonChar, XoffChar, ErrorChar, EofChar, EvtChar;
    unsigned short wReserved1;
} DCB;

typedef struct {
    int ReadIntervalTimeout;
    int ReadTotalTimeoutMultiplier;
    int ReadTotalTimeoutConstant;
    int WriteTotalTimeoutMultiplier;
    int WriteTotalTimeoutConstant;
} COMMTIMEOUTS;

typedef struct {
    int f;
    int cbInQue;
    int cbOutQue;
} COMSTAT;

static COMMTIMEOUTS timeouts[MAX_HANDLES];
static __thread unsigned int lastError;

/* ---------- paths ---------- */

/* Turns a Windows-style path into an existing Linux one where each part matches regardless of
 * case; a part that matches nothing is kept as written, so a new file gets that name. */
static void LinuxPath(const char *in, char *out, size_t size)
{
    char work[4096];
    snprintf(work, sizeof work, "%s", in);
    for (char *p = work; *p; p++)
        if (*p == '\\')
            *p = '/';
    out[0] = 0;
    size_t len = 0;
    if (work[0] == '/')
        len = snprintf(out, size, "/");
    char *save = NULL;
    for (char *part = strtok_r(work, "/", &save); part; part = strtok_r(NULL, "/", &save)) {
        const char *name = part;
        DIR *dir = opendir(len ? out : ".");
        if (dir) {
            struct dirent *entry;
            while ((entry = readdir(dir)) != NULL) {
                if (strcmp(entry->d_name, part) == 0) {
                    name = part;
                    break;
                }
                if (strcasecmp(entry->d_name, part) == 0)
                    name = entry->d_name;
            }
            if (len + strlen(name) + 2 < size)
                len += snprintf(out + len, size - len, "%s%s", (len && out[len - 1] != '/') ? "/" : "", name);
            closedir(dir);
        } else if (len + strlen(name) + 2 < size) {
            len += snprintf(out + len, size - len, "%s%s", (len && out[len - 1] != '/') ? "/" : "", name);
        }
    }
}

/* ---------- INI files ---------- */

typedef struct {
    char **lines;
    int count;
} Lines;

static void ReadLines(const char *path, Lines *l)
{
    l->lines = NULL;
    l->count = 0;
    FILE *f = fopen(path, "rb");
    if (!f)
        return;
    char *line = NULL;
    size_t cap = 0;
    ssize_t n;
    while ((n = getline(&line, &cap, f)) != -1) {
        while (n > 0 && (line[n - 1] == '\n' || line[n - 1] == '\r'))
            line[--n] = 0;
        l->lines = realloc(l->lines, sizeof(char *) * (l->count + 1));
        l->lines[l->count++] = strdup(line);
    }
    free(line);
    fclose(f);
}

static void FreeLines(Lines *l)
{
    for (int i = 0; i < l->count; i++)
        free(l->lines[i]);
    free(l->lines);
}

static char *Trim(char *s)
{
    while (*s == ' ' || *s == '\t')
        s++;
    char *end = s + strlen(s);
    while (end > s && (end[-1] == ' ' || end[-1] == '\t'))
        *--end = 0;
    return s;
}

/* Section name of a "[name]" line, or NULL. The result lives in buf. */
static char *SectionOf(const char *line, char *buf, size_t size)
{
    snprintf(buf, size, "%s", line);
    char *s = Trim(buf);
    if (*s != '[')
        return NULL;
    char *end = strchr(s, ']');
    if (!end)
        return NULL;
    *end = 0;
    return Trim(s + 1);
}

/* Key of a "key=value" line (comments and sections give NULL); *value points into buf. */
static char *KeyOf(const char *line, char *buf, size_t size, char **value)
{
    snprintf(buf, size, "%s", line);
    char *s = Trim(buf);
    if (*s == ';' || *s == '[' || *s == 0)
        return NULL;
    char *eq = strchr(s, '=');
    if (!eq)
        return NULL;
    *eq = 0;
    *value = Trim(eq + 1);
    return Trim(s);
}

/* Index of the section's header line, or -1; *end becomes the index after its last line. */
static int FindSection(Lines *l, const char *section, int *end)
{
    char buf[4096];
    int start = -1;
    for (int i = 0; i < l->count; i++) {
        char *name = SectionOf(l->lines[i], buf, sizeof buf);
        if (!name)
            continue;
        if (start >= 0) {
            *end = i;
            return start;
        }
        if (strcasecmp(name, section) == 0)
            start = i;
    }
    *end = l->count;
    return start;
}

long GetPrivateProfileString(const char *section, const char *key, const char *defVal,
                             char *retVal, int size, const char *filePath)
{
    char path[4096], buf[4096];
    const char *result = defVal ? defVal : "";
    Lines l;
    if (size <= 0)
        return 0;
    LinuxPath(filePath, path, sizeof path);
    ReadLines(path, &l);
    int end;
    int start = (section && key) ? FindSection(&l, section, &end) : -1;
    for (int i = start + 1; start >= 0 && i < end; i++) {
        char *value;
        char *name = KeyOf(l.lines[i], buf, sizeof buf, &value);
        if (name && strcasecmp(name, key) == 0) {
            result = value;
            break;
        }
    }
    size_t n = strlen(result);
    if (n > (size_t)size - 1)
        n = size - 1;
    memcpy(retVal, result, n);
    retVal[n] = 0;
    FreeLines(&l);
    return (long)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *filePath)
{
    char path[4096], buf[4096];
    Lines l;
    if (!section)
        return 0;
    LinuxPath(filePath, path, sizeof path);
    ReadLines(path, &l);
    int end;
    int start = FindSection(&l, section, &end);
    char *newLine = NULL;
    int at = -1, remove = 0; /* replace or insert newLine at 'at'; remove lines [at, at+remove) */
    if (!key) {
        if (start >= 0) {
            at = start;
            remove = end - start;
        }
    } else {
        if (val && asprintf(&newLine, "%s=%s", key, val) < 0)
            newLine = NULL;
        if (start < 0) {
            if (val) {
                char *header;
                if (asprintf(&header, "[%s]", section) >= 0) {
                    l.lines = realloc(l.lines, sizeof(char *) * (l.count + 1));
                    l.lines[l.count++] = header;
                    at = l.count;
                }
            }
        } else {
            at = end;
            /* insert after the section's last non-empty line */
            while (at > start + 1 && Trim((snprintf(buf, sizeof buf, "%s", l.lines[at - 1]), buf))[0] == 0)
                at--;
            for (int i = start + 1; i < end; i++) {
                char *value;
                char *name = KeyOf(l.lines[i], buf, sizeof buf, &value);
                if (name && strcasecmp(name, key) == 0) {
                    at = i;
                    remove = 1;
                    break;
                }
            }
        }
    }
    FILE *f = fopen(path, "wb");
    if (!f) {
        lastError = errno;
        FreeLines(&l);
        free(newLine);
        return 0;
    }
    for (int i = 0; i <= l.count; i++) {
        if (i == at && newLine)
            fprintf(f, "%s\r\n", newLine);
        if (i < l.count && !(at >= 0 && i >= at && i < at + remove))
            fprintf(f, "%s\r\n", l.lines[i]);
    }
    fclose(f);
    FreeLines(&l);
    free(newLine);
    return 1;
}

/* ---------- serial port ---------- */

int CreateFile(const char *fileName, unsigned int access, int share, int security,
               int creation, int flags, int templateFile)
{
    char path[4096];
    LinuxPath(fileName, path, sizeof path);
    int fd = open(path, O_RDWR | O_NOCTTY);
    if (fd < 0 || fd >= MAX_HANDLES) {
        lastError = errno;
        if (fd >= 0)
            close(fd);
        return -1;
    }
    memset(&timeouts[fd], 0, sizeof timeouts[fd]);
    return fd;
}

int CloseHandle(int handle)
{
    return close(handle) == 0;
}

static const struct { int baud; speed_t speed; } speeds[] = {
    {1200, B1200}, {2400, B2400}, {4800, B4800}, {9600, B9600}, {19200, B19200},
    {38400, B38400}, {57600, B57600}, {115200, B115200}, {230400, B230400},
};

int GetCommState(int handle, DCB *dcb)
{
    struct termios t;
    if (tcgetattr(handle, &t) != 0) {
        lastError = errno;
        return 0;
    }
    dcb->DCBlength = sizeof *dcb;
    dcb->BaudRate = 0;
    for (size_t i = 0; i < sizeof speeds / sizeof speeds[0]; i++)
        if (speeds[i].speed == cfgetospeed(&t))
            dcb->BaudRate = speeds[i].baud;
    dcb->ByteSize = (t.c_cflag & CSIZE) == CS7 ? 7 : (t.c_cflag & CSIZE) == CS6 ? 6 : (t.c_cflag & CSIZE) == CS5 ? 5 : 8;
    dcb->Parity = !(t.c_cflag & PARENB) ? 0 : (t.c_cflag & PARODD) ? 1 : 2;
    dcb->StopBits = (t.c_cflag & CSTOPB) ? 2 : 0;
    return 1;
}

int SetCommState(int handle, DCB *dcb)
{
    struct termios t;
    speed_t speed = 0;
    for (size_t i = 0; i < sizeof speeds / sizeof speeds[0]; i++)
        if (speeds[i].baud == dcb->BaudRate)
            speed = speeds[i].speed;
    if (speed == 0 || tcgetattr(handle, &t) != 0) {
        lastError = speed == 0 ? EINVAL : errno;
        return 0;
    }
    cfmakeraw(&t);
    cfsetispeed(&t, speed);
    cfsetospeed(&t, speed);
    t.c_cflag &= ~(CSIZE | PARENB | PARODD | CSTOPB);
    t.c_cflag |= CLOCAL | CREAD;
    t.c_cflag |= dcb->ByteSize == 5 ? CS5 : dcb->ByteSize == 6 ? CS6 : dcb->ByteSize == 7 ? CS7 : CS8;
    if (dcb->Parity == 1)
        t.c_cflag |= PARENB | PARODD;
    else if (dcb->Parity == 2)
        t.c_cflag |= PARENB;
    if (dcb->StopBits == 2)
        t.c_cflag |= CSTOPB;
    t.c_cc[VMIN] = 0;
    t.c_cc[VTIME] = 0;
    if (tcsetattr(handle, TCSANOW, &t) != 0) {
        lastError = errno;
        return 0;
    }
    return 1;
}

int GetCommTimeouts(int handle, COMMTIMEOUTS *ct)
{
    if (handle < 0 || handle >= MAX_HANDLES)
        return 0;
    *ct = timeouts[handle];
    return 1;
}

int SetCommTimeouts(int handle, COMMTIMEOUTS *ct)
{
    if (handle < 0 || handle >= MAX_HANDLES)
        return 0;
    timeouts[handle] = *ct;
    return 1;
}

int SetupComm(int handle, int inQueue, int outQueue)
{
    return fcntl(handle, F_GETFD) != -1;
}

int ClearCommError(int handle, int *errors, COMSTAT *stat)
{
    int pending = 0;
    *errors = 0;
    memset(stat, 0, sizeof *stat);
    if (ioctl(handle, FIONREAD, &pending) == 0)
        stat->cbInQue = pending;
    return 1;
}

#define PURGE_RXCLEAR 0x0004

/* WriteFile has already sent every byte, so only pending input is dropped. */
int PurgeComm(int handle, int flags)
{
    if (flags & PURGE_RXCLEAR)
        tcflush(handle, TCIFLUSH);
    return 1;
}

static long long NowMs(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return (long long)tv.tv_sec * 1000 + tv.tv_usec / 1000;
}

/* Waits for the requested count until the total read timeout passes; TRUE with the count that came. */
int ReadFile(int handle, unsigned char *buffer, int count, int *bytesRead, void *overlapped)
{
    COMMTIMEOUTS ct = (handle >= 0 && handle < MAX_HANDLES) ? timeouts[handle] : (COMMTIMEOUTS){0};
    long long deadline = NowMs() + ct.ReadTotalTimeoutConstant + (long long)ct.ReadTotalTimeoutMultiplier * count;
    int got = 0;
    while (got < count) {
        long long left = deadline - NowMs();
        if (left <= 0)
            break;
        struct pollfd p = {handle, POLLIN, 0};
        int r = poll(&p, 1, (int)left);
        if (r < 0 && errno == EINTR)
            continue;
        if (r <= 0)
            break;
        ssize_t n = read(handle, buffer + got, count - got);
        if (n > 0) {
            got += n;
        } else if (n < 0 && (errno == EINTR || errno == EAGAIN)) {
            continue;
        } else {
            lastError = n < 0 ? errno : 0;
            break;
        }
    }
    *bytesRead = got;
    return 1;
}

int WriteFile(int handle, const unsigned char *buffer, int count, int *written, void *overlapped)
{
    int sent = 0;
    while (sent < count) {
        ssize_t n = write(handle, buffer + sent, count - sent);
        if (n < 0 && errno == EINTR)
            continue;
        if (n <= 0) {
            lastError = errno;
            break;
        }
        sent += n;
    }
    tcdrain(handle);
    *written = sent;
    return sent == count;
}

unsigned int GetLastError(void)
{
    return lastError;
}
