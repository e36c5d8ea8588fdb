/* LD_PRELOAD shim for the KNX module stand-in (stubs/knx/knxsim.py): a pseudo-terminal has no
 * modem lines, so TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC answer ENOTTY and Mono's SerialPort.Open
 * fails on it. Where the real call fails with ENOTTY, these four are answered from a per-process
 * copy of the lines (RTS/DTR as set, CTS/DSR/CD always up); every other ioctl goes to libc.
 * Build: gcc -shared -fPIC -o stubs/knx/libptyshim.so stubs/knx/ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int modem_lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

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
    if (result == -1 && errno == ENOTTY) {
        switch (request) {
        case TIOCMGET: *(int *)arg = modem_lines; return 0;
        case TIOCMSET: modem_lines = *(int *)arg | TIOCM_CTS | TIOCM_DSR | TIOCM_CD; return 0;
        case TIOCMBIS: modem_lines |= *(int *)arg; return 0;
        case TIOCMBIC: modem_lines &= ~*(int *)arg; return 0;
        }
    }
    return result;
}
