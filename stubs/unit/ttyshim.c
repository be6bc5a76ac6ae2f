/*
 * Stand-in for the hardware flight-control unit's serial line: an LD_PRELOAD shim that lets
 * Mono's SerialPort open a pseudo-terminal. Mono sets the modem lines (DTR, RTS) with ioctls that
 * a pty refuses; here those four requests succeed, reporting no modem lines set.
 * Build: gcc -shared -fPIC -o ttyshim.so ttyshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result < 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        result = 0;
    }
    return result;
}
