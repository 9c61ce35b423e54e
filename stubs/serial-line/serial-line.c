/* Stand-in for a serial line's modem-control lines: Mono's SerialPort sets DTR/RTS when it opens a
 * port, and a pseudo-terminal refuses those ioctls. Loaded with LD_PRELOAD, this makes
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC succeed on a pseudo-terminal and passes every other ioctl on.
 * Build: gcc -shared -fPIC -o libserialline.so serial-line.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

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
	if (result != 0 && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET)
			*(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR;
		return 0;
	}
	return result;
}
