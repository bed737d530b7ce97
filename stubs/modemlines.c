/* Stand-in for the modem lines of a serial cable, loaded with LD_PRELOAD.
 * A pty has no DTR, RTS or other modem lines, and refuses their ioctls with
 * ENOTTY, so Mono's SerialPort.Open fails on it. Where the real ioctl fails
 * that way for TIOCMGET, TIOCMSET, TIOCMBIS or TIOCMBIC, this reports success
 * (no lines set for TIOCMGET); every other call goes to the real ioctl. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
