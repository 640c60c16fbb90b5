/*
 * Стенд-ин для тестов и запуска без настоящего порта: библиотека для LD_PRELOAD.
 * У псевдотерминала нет линий модема, и SerialPort из Mono падает на их ioctl
 * ("Inappropriate ioctl for device") при Open и RtsEnable. Здесь такие вызовы на терминале,
 * который их не знает, считаются успешными; TIOCMGET отвечает, что ни одна линия не установлена.
 * Нет у него и чётности: ядро сбрасывает PARENB, glibc отвечает на это EINVAL, и второй Open
 * с Parity.Odd падает ("Invalid argument"). На псевдотерминале это тоже считается успехом.
 * Настоящий порт отвечает сам, и его вызовы проходят как есть.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result, error;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    error = errno;
    if (result < 0 && isatty(fd) &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        result = 0;
    }
    errno = error;
    return result;
}

int tcsetattr(int fd, int actions, const struct termios *termios_p)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    const char *name;
    int result, error;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    result = real_tcsetattr(fd, actions, termios_p);
    error = errno;
    if (result < 0 && error == EINVAL && (termios_p->c_cflag & PARENB))
    {
        name = ttyname(fd);
        if (name && strncmp(name, "/dev/pts/", 9) == 0)
            result = 0;
    }
    errno = error;
    return result;
}
