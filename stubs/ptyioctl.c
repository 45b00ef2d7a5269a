/*
 * Stand-in for a serial adapter's modem lines (DTR, RTS, ...), loaded with LD_PRELOAD.
 * Mono's SerialPort sets DTR with TIOCMGET/TIOCMSET when it opens a port; a pseudo-terminal
 * answers those with ENOTTY, and Open fails. Here such a device keeps the lines last set, per
 * file descriptor; every other call goes to the real ioctl.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int lines[1024];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && fd >= 0 && fd < 1024) {
        if (request == TIOCMGET) {
            *(int *)arg = lines[fd];
            return 0;
        }
        if (request == TIOCMSET) {
            lines[fd] = *(int *)arg;
            return 0;
        }
    }
    return result;
}
