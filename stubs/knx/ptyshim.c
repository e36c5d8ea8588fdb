/* LD_PRELOAD shim for the KNX module stand-in (stubs/knx/knxsim.py): a pseudo-terminal has no
 * modem lines, so TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC answer ENOTTY and Mono's SerialPort.Open
 * fails on it. Where the real call fails with ENOTTY, these four are answered from a per-process
 * copy of the lines (RTS/DTR as set, CTS/DSR/CD always up); every other ioctl goes to libc.
 * Mono's SerialPort.Close does not wake a ReadLine that waits in poll() on another thread: once the
 * terminal has data, that thread read()s the same number, which by then may belong to a file opened
 * since, and takes its bytes. So poll() notes a terminal it waits on for input, close() of a noted
 * one leaves /dev/null under its number, and the number is freed by the waiting thread's read().
 * Build: gcc -shared -fPIC -o stubs/knx/libptyshim.so stubs/knx/ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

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

#define WAITS 64
#define CLOSED 0x40000000
/* fd + 1 of each terminal a thread waits on in poll(); CLOSED is added once close() has swapped it */
static int waits[WAITS];

static int real_close(int fd)
{
    static int (*close_fd)(int);
    if (!close_fd)
        close_fd = (int (*)(int))dlsym(RTLD_NEXT, "close");
    return close_fd(fd);
}

/* The thread that waited on fd is done with it: drop the note, and free the number if it was closed. */
static void done(int fd)
{
    int i, note;
    for (i = 0; i < WAITS; i++) {
        note = __atomic_load_n(&waits[i], __ATOMIC_SEQ_CST);
        while ((note & ~CLOSED) == fd + 1) {
            if (__atomic_compare_exchange_n(&waits[i], &note, 0, 0, __ATOMIC_SEQ_CST, __ATOMIC_SEQ_CST)) {
                if (note & CLOSED)
                    real_close(fd);
                return;
            }
        }
    }
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*real_poll)(struct pollfd *, nfds_t, int);
    int i, empty, noted = 0, result, error;

    if (!real_poll)
        real_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    if (nfds == 1 && (fds[0].events & POLLIN) && isatty(fds[0].fd))
        for (i = 0; i < WAITS && !noted; i++) {
            empty = 0;
            noted = __atomic_compare_exchange_n(&waits[i], &empty, fds[0].fd + 1, 0, __ATOMIC_SEQ_CST, __ATOMIC_SEQ_CST);
        }
    result = real_poll(fds, nfds, timeout);
    error = errno;
    if (noted && !(result > 0 && (fds[0].revents & POLLIN)))
        done(fds[0].fd);
    errno = error;
    return result;
}

ssize_t read(int fd, void *buffer, size_t count)
{
    static ssize_t (*real_read)(int, void *, size_t);
    ssize_t result;
    int error;

    if (!real_read)
        real_read = (ssize_t (*)(int, void *, size_t))dlsym(RTLD_NEXT, "read");
    result = real_read(fd, buffer, count);
    error = errno;
    done(fd);
    errno = error;
    return result;
}

int close(int fd)
{
    int i, note, null;

    for (i = 0; i < WAITS; i++) {
        note = fd + 1;
        if (__atomic_load_n(&waits[i], __ATOMIC_SEQ_CST) != note)
            continue;
        null = open("/dev/null", O_RDONLY);
        if (null < 0)
            break;
        if (dup2(null, fd) != fd) {
            real_close(null);
            break;
        }
        real_close(null);
        if (__atomic_compare_exchange_n(&waits[i], &note, note | CLOSED, 0, __ATOMIC_SEQ_CST, __ATOMIC_SEQ_CST))
            return 0;
        break;   /* the waiting thread has read meanwhile: nothing waits on the number any more */
    }
    return real_close(fd);
}
