/*
 * Stand-in for the two Windows kernel32.dll functions that IT9000.exe and the IT8912 plugin call
 * through [DllImport("kernel32.dll")]: GetLocaleInfo (only the list separator is asked for) and
 * GetTickCount. Built by gcc into kernel32.so; the assemblies' .config files map "kernel32.dll"
 * to it with <dllmap>, because Mono's own /etc/mono/config maps kernel32.dll elsewhere.
 *
 * C# declaration: static extern int GetLocaleInfo(int d, int s, StringBuilder k, int dd) with no
 * CharSet, so Mono hands over a char* (UTF-8) buffer of dd characters; GetLocaleInfoW is also
 * exported for a CharSet.Unicode declaration. Like Windows, the functions return the number of
 * characters written including the terminating NUL, the size needed when the length is 0, and 0
 * when the buffer is too small.
 */
#include <string.h>
#include <time.h>

#define LOCALE_SLIST 0x0000000C /* list separator */
#define LOCALE_FLAG_MASK 0x0FFFFFFF /* drops LOCALE_NOUSEROVERRIDE, LOCALE_RETURN_NUMBER, ... */

/* The list separator is ","; every other locale item is answered with the empty string. */
static const char *locale_item(int type)
{
    return (type & LOCALE_FLAG_MASK) == LOCALE_SLIST ? "," : "";
}

int GetLocaleInfo(int locale, int type, char *buf, int len)
{
    const char *v = locale_item(type);
    int need = (int)strlen(v) + 1;
    (void)locale;
    if (len == 0)
        return need;
    if (buf == NULL || len < need)
        return 0;
    memcpy(buf, v, (size_t)need);
    return need;
}

int GetLocaleInfoA(int locale, int type, char *buf, int len)
{
    return GetLocaleInfo(locale, type, buf, len);
}

int GetLocaleInfoW(int locale, int type, unsigned short *buf, int len)
{
    const char *v = locale_item(type);
    int need = (int)strlen(v) + 1, i;
    (void)locale;
    if (len == 0)
        return need;
    if (buf == NULL || len < need)
        return 0;
    for (i = 0; i < need; i++)
        buf[i] = (unsigned char)v[i];
    return need;
}

/* Milliseconds from a monotonic clock, wrapping at 2^32 like the Windows function. */
unsigned int GetTickCount(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (unsigned int)((unsigned long long)ts.tv_sec * 1000ULL + (unsigned long long)ts.tv_nsec / 1000000ULL);
}
