/*
 * Stand-in for the modem control lines of a serial port (not a driver: a test aid).
 * A pseudo-terminal has no RTS/DTR/CTS/DSR, so the ioctls that read and set them fail with
 * "Inappropriate ioctl for device". Loaded with LD_PRELOAD into the test host, this file answers
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC when the real call fails, keeping the lines a program sets
 * (RTS, DTR) on each descriptor. CTS and DSR stay low, as on a printer without a dongle, unless
 * modemlines_raise() was called for the terminal's path.
 * Build: gcc -shared -fPIC -o modemlines.so modemlines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <limits.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <string.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_FD 4096
#define MAX_RAISED 64
#define SET_LINES (TIOCM_RTS | TIOCM_DTR)

static int line_bits[MAX_FD];
static char raised[MAX_RAISED][PATH_MAX];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Raises (on != 0) or lowers CTS and DSR for the terminal at path. */
void modemlines_raise(const char *path, int on)
{
    pthread_mutex_lock(&lock);
    int free_slot = -1;
    for (int i = 0; i < MAX_RAISED; i++) {
        if (raised[i][0] == '\0') {
            if (free_slot < 0)
                free_slot = i;
        } else if (strcmp(raised[i], path) == 0) {
            if (!on)
                raised[i][0] = '\0';
            pthread_mutex_unlock(&lock);
            return;
        }
    }
    if (on && free_slot >= 0)
        snprintf(raised[free_slot], PATH_MAX, "%s", path);
    pthread_mutex_unlock(&lock);
}

static int is_raised(int fd)
{
    char link[64], path[PATH_MAX];
    snprintf(link, sizeof link, "/proc/self/fd/%d", fd);
    ssize_t n = readlink(link, path, sizeof path - 1);
    if (n <= 0)
        return 0;
    path[n] = '\0';
    int found = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_RAISED && !found; i++)
        found = raised[i][0] != '\0' && strcmp(raised[i], path) == 0;
    pthread_mutex_unlock(&lock);
    return found;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == 0 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= MAX_FD)
        return result;

    int *bits = (int *)arg;
    switch (request) {
    case TIOCMGET:
        *bits = line_bits[fd] | (is_raised(fd) ? TIOCM_CTS | TIOCM_DSR : 0);
        return 0;
    case TIOCMSET:
        line_bits[fd] = *bits & SET_LINES;
        return 0;
    case TIOCMBIS:
        line_bits[fd] |= *bits & SET_LINES;
        return 0;
    case TIOCMBIC:
        line_bits[fd] &= ~*bits;
        return 0;
    default:
        return result;
    }
}
