/* Stand-in for the modem lines (DTR, RTS) of a serial cable on pseudo-terminals, loaded with
 * LD_PRELOAD. Where the kernel refuses TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC on a pty, the lines are
 * kept per descriptor here, and each RTS change is appended ("port 1" or "port 0") to the file
 * named by PTYLINE_LOG: the PLC's view of the roller pulse. Mono's SerialPort.ReadExisting polls
 * with no time limit even when nothing waits (.NET returns ""): on such a port, that poll says the
 * port is readable, so the read takes 0 bytes and gives "" as on .NET.
 * Build: gcc -shared -fPIC -o ptyline.so ptyline.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <poll.h>
#include <errno.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines[1024], serial[1024];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    va_start(ap, request);
    int *arg = va_arg(ap, int *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    int rc = real_ioctl(fd, request, arg);
    if (rc == 0 || (errno != ENOTTY && errno != EINVAL) || fd < 0 || fd >= 1024
        || (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC))
        return rc;

    serial[fd] = 1;
    int old = lines[fd];
    if (request == TIOCMGET)
        *arg = old;
    else if (request == TIOCMSET)
        lines[fd] = *arg;
    else if (request == TIOCMBIS)
        lines[fd] |= *arg;
    else
        lines[fd] &= ~*arg;

    const char *log = getenv("PTYLINE_LOG");
    if (log && ((old ^ lines[fd]) & TIOCM_RTS)) {
        char link[64], port[256];
        snprintf(link, sizeof link, "/proc/self/fd/%d", fd);
        ssize_t n = readlink(link, port, sizeof port - 1);
        port[n < 0 ? 0 : n] = 0;
        FILE *f = fopen(log, "a");
        if (f) {
            fprintf(f, "%s %d\n", port, (lines[fd] & TIOCM_RTS) ? 1 : 0);
            fclose(f);
        }
    }
    return 0;
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    static int (*real_poll)(struct pollfd *, nfds_t, int);
    int waiting;
    if (!real_poll)
        real_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    if (nfds == 1 && timeout < 0 && fds[0].events == POLLIN && fds[0].fd >= 0 && fds[0].fd < 1024
        && serial[fds[0].fd] && ioctl(fds[0].fd, FIONREAD, &waiting) == 0 && waiting == 0) {
        fds[0].revents = POLLIN;
        return 1;
    }
    return real_poll(fds, nfds, timeout);
}

int close(int fd)
{
    static int (*real_close)(int);
    if (!real_close)
        real_close = (int (*)(int))dlsym(RTLD_NEXT, "close");
    if (fd >= 0 && fd < 1024)
        lines[fd] = serial[fd] = 0;
    return real_close(fd);
}
