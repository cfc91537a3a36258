/* Part of the stand-in for the DCC command station, not of the program. Loaded with LD_PRELOAD,
 * it lets Mono's SerialPort open a pseudo-terminal: the modem-line ioctls TIOCMGET and TIOCMSET
 * answer ENOTTY on a pty, and here they succeed instead (TIOCMGET reporting no lines set).
 * Build: gcc -shared -fPIC -o libptyserial.so ptyserial.c -ldl (stubs/station.sh does). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY && (request == TIOCMGET || request == TIOCMSET))
    {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
