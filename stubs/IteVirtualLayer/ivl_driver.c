/*
 * Stand-in for the instrument driver library IteVirtualLayer.dll: the functions that the host's
 * and the plugin's [DllImport("IteVirtualLayer.dll")] declarations name, with simulated
 * instruments (ivl_load.c) behind them. Built by gcc into an ELF shared object named
 * IteVirtualLayer.dll next to IT9000.exe.
 *
 * Boards are the [DeviceN] sections of <folder of this library>/Config/BaseConfig.ini that the host
 * writes before each scan (DEVICENAME = alias@channel, DRIVERTYPE, LOADSOURCE, BAUDRATE ...). SystemTest re-reads the file
 * and answers one board per section in file order. A board handle is a small number (1..255) that
 * stays with its DEVICENAME across rescans, and so does the simulated load's state; a board whose
 * section is gone no longer answers.
 *
 * All functions return int: 1 on success, 0 on failure (GetStatus: 0 = usable). Strings are
 * NUL-terminated single-byte/UTF-8 text; reply and name buffers are 255 bytes, enumeration buffers
 * 102400 bytes of 100-byte NUL-padded slots. Calls may come from several threads: one mutex
 * guards everything, and number formatting runs in the "C" locale whatever the process locale.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dirent.h>
#include <dlfcn.h>
#include <locale.h>
#include <pthread.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include "ivl.h"

#define MAX_BOARDS 255
#define SLOT 100
#define ENUM_SLOTS (102400 / SLOT)
#define SIM_FREE 2 /* simulated USB / GPIB instruments offered beyond the configured ones */

typedef struct { char name[128], driver[64], source[SLOT], baud[64]; } ini_dev;

static pthread_mutex_t g_lock = PTHREAD_MUTEX_INITIALIZER;
static locale_t g_c_locale;
static ivl_load g_board[MAX_BOARDS];
static int g_used[MAX_BOARDS], g_active[MAX_BOARDS], g_scanned;

static locale_t enter(void)
{
    pthread_mutex_lock(&g_lock);
    if (!g_c_locale)
        g_c_locale = newlocale(LC_ALL_MASK, "C", (locale_t)0);
    return uselocale(g_c_locale ? g_c_locale : LC_GLOBAL_LOCALE);
}

static void leave(locale_t old)
{
    uselocale(old);
    pthread_mutex_unlock(&g_lock);
}

/* ---- BaseConfig.ini ------------------------------------------------------------------------ */

int SystemTest(int *boards, int *activeCount);

static void ini_path(char *out, size_t n)
{
    Dl_info info;
    const char *slash;
    if (dladdr((void *)&SystemTest, &info) && info.dli_fname && (slash = strrchr(info.dli_fname, '/')))
        snprintf(out, n, "%.*s/Config/BaseConfig.ini", (int)(slash - info.dli_fname), info.dli_fname);
    else
        snprintf(out, n, "Config/BaseConfig.ini");
}

/* UTF-16LE file text (written with a byte-order mark) to UTF-8. */
static char *utf16_to_utf8(const unsigned char *p, size_t n)
{
    char *out = malloc(n / 2 * 3 + 1), *o = out;
    size_t i;
    if (!out)
        return NULL;
    for (i = 0; i + 1 < n; i += 2) {
        unsigned c = p[i] | (unsigned)p[i + 1] << 8;
        if (c >= 0xD800 && c < 0xE000) c = '?';  /* no surrogate pairs in an INI of names */
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = (char)(0xC0 | c >> 6); *o++ = (char)(0x80 | (c & 0x3F)); }
        else { *o++ = (char)(0xE0 | c >> 12); *o++ = (char)(0x80 | (c >> 6 & 0x3F)); *o++ = (char)(0x80 | (c & 0x3F)); }
    }
    *o = 0;
    return out;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s))
        s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    if (e - s >= 2 && *s == '"' && e[-1] == '"') { /* "quoted value" as GetPrivateProfileString */
        e[-1] = 0;
        s++;
    }
    return s;
}

/* Reads the [Device...] sections, in file order. Returns their number (0 without a file). */
static int read_ini(ini_dev *devs, int max)
{
    char path[4096], *text = NULL, *line, *next, *start;
    unsigned char *raw;
    long size;
    int n = -1, in_dev = 0;
    FILE *f;
    ini_path(path, sizeof path);
    if (!(f = fopen(path, "rb")))
        return 0;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    raw = malloc(size > 0 ? (size_t)size + 1 : 1);
    if (raw && size >= 0 && fread(raw, 1, (size_t)size, f) == (size_t)size) {
        raw[size] = 0;
        if (size >= 2 && raw[0] == 0xFF && raw[1] == 0xFE)
            text = utf16_to_utf8(raw + 2, (size_t)size - 2);
        else
            text = strdup((char *)raw + (size >= 3 && raw[0] == 0xEF && raw[1] == 0xBB && raw[2] == 0xBF ? 3 : 0));
    }
    free(raw);
    fclose(f);
    if (!text)
        return 0;
    for (line = text; line; line = next) {
        char *eq;
        if ((next = strpbrk(line, "\r\n")) != NULL)
            *next++ = 0;
        start = trim(line);
        if (*start == '[') {
            char *close = strchr(start, ']');
            if (close)
                *close = 0;
            start = trim(start + 1);
            in_dev = strncasecmp(start, "Device", 6) == 0 && n + 1 < max;
            if (in_dev)
                memset(&devs[++n], 0, sizeof devs[0]);
            continue;
        }
        if (!in_dev || *start == ';' || *start == '#' || !(eq = strchr(start, '=')))
            continue;
        *eq = 0;
        {
            char *k = trim(start), *v = trim(eq + 1);
            ini_dev *d = &devs[n];
            if (!strcasecmp(k, "DEVICENAME")) snprintf(d->name, sizeof d->name, "%s", v);
            else if (!strcasecmp(k, "DRIVERTYPE")) snprintf(d->driver, sizeof d->driver, "%s", v);
            else if (!strcasecmp(k, "LOADSOURCE")) snprintf(d->source, sizeof d->source, "%s", v);
            else if (!strcasecmp(k, "BAUDRATE")) snprintf(d->baud, sizeof d->baud, "%s", v);
        }
    }
    free(text);
    return n + 1;
}

/* ---- boards ------------------------------------------------------------------------------ */

static void board_identity(ivl_load *b, const ini_dev *d)
{
    const char *p = d->source;
    unsigned h = 2166136261u;
    int field;
    /* the LED variant: asked for by DRIVERTYPE, or the simulated IT8912E instrument's resource */
    snprintf(b->model, sizeof b->model, "%s", strcasestr(d->driver, "8912E") || strcasestr(d->source, "8912E") ? "IT8912E" : "IT8912");
    /* serial: the 4th field of a USB resource (USB0::vid::pid::SERIAL::INSTR), else from the name */
    if (strncasecmp(p, "USB", 3) == 0) {
        for (field = 0; field < 3 && (p = strstr(p, "::")) != NULL; field++)
            p += 2;
        if (p && *p) {
            const char *e = strstr(p, "::");
            snprintf(b->serial, sizeof b->serial, "%.*s", (int)(e ? e - p : (long)strlen(p)), p);
            return;
        }
    }
    for (p = d->name; *p; p++)
        h = (h ^ (unsigned char)*p) * 16777619u;
    snprintf(b->serial, sizeof b->serial, "SIM%06u", h % 1000000u);
}

/* Re-reads BaseConfig.ini; boards keep their handle and state while their DEVICENAME stays. */
static int scan(int *handles, int max)
{
    ini_dev *devs = calloc(MAX_BOARDS, sizeof *devs);
    int n, i, j, out = 0, claim[MAX_BOARDS] = { 0 }, slot[MAX_BOARDS];
    if (!devs)
        return 0;
    n = read_ini(devs, MAX_BOARDS);
    for (j = 0; j < n; j++) {                 /* same name as a known board: keep it */
        slot[j] = -1;
        for (i = 0; i < MAX_BOARDS && devs[j].name[0]; i++)
            if (g_used[i] && !claim[i] && strcmp(g_board[i].name, devs[j].name) == 0) {
                slot[j] = i;
                claim[i] = 1;
                break;
            }
    }
    for (j = 0; j < n; j++) {                 /* new names: a free slot, else a forgotten board's */
        if (slot[j] >= 0 || !devs[j].name[0])
            continue;
        for (i = 0; i < MAX_BOARDS && g_used[i]; i++)
            ;
        if (i == MAX_BOARDS)
            for (i = 0; i < MAX_BOARDS && claim[i]; i++)
                ;
        if (i == MAX_BOARDS)
            continue;
        load_reset(&g_board[i]);
        snprintf(g_board[i].name, sizeof g_board[i].name, "%s", devs[j].name);
        g_used[i] = claim[i] = 1;
        slot[j] = i;
    }
    for (j = 0; j < n; j++)
        if (devs[j].name[0] && slot[j] >= 0) {
            board_identity(&g_board[slot[j]], &devs[j]);
            if (handles && out < max)
                handles[out++] = slot[j] + 1;
        }
    for (i = 0; i < MAX_BOARDS; i++)
        g_active[i] = claim[i];
    g_scanned = 1;
    free(devs);
    return out;
}

static ivl_load *board(int handle)
{
    if (!g_scanned)
        scan(NULL, 0);
    if (handle < 1 || handle > MAX_BOARDS || !g_active[handle - 1])
        return NULL;
    return &g_board[handle - 1];
}

int SystemTest(int *boards, int *activeCount)
{
    locale_t old = enter();
    int n = scan(boards, MAX_BOARDS);
    if (activeCount)
        *activeCount = boards ? n : 0;
    leave(old);
    return 1;
}

int GetDeviceName(int handle, char *name)
{
    locale_t old = enter();
    ivl_load *b = board(handle);
    if (name) {
        memset(name, 0, IVL_REPLY_LEN);
        if (b)
            snprintf(name, IVL_REPLY_LEN, "%s", b->name);
    }
    leave(old);
    return b != NULL;
}

/* 0 and *idnStat = 1: usable. -100 (the host's Error_100): no such board. */
int GetStatus(int handle, int *idnStat)
{
    locale_t old = enter();
    ivl_load *b = board(handle);
    if (idnStat)
        *idnStat = b != NULL;
    leave(old);
    return b ? 0 : -100;
}

/* ---- commands ---------------------------------------------------------------------------- */

static int run(int addr, const char *cmd, char *reply)
{
    locale_t old = enter();
    ivl_load *b = board(addr);
    int r = b ? load_command(b, cmd, reply, IVL_REPLY_LEN) : 0;
    if (!b && reply)
        memset(reply, 0, IVL_REPLY_LEN);
    leave(old);
    return r;
}

static int runf(int addr, char *reply, const char *fmt, ...)
{
    char cmd[512];
    va_list ap;
    va_start(ap, fmt);
    vsnprintf(cmd, sizeof cmd, fmt, ap);
    va_end(ap);
    return run(addr, cmd, reply);
}

#define S(x) ((x) ? (x) : "")

int IteDC_WriteCmd(int addr, const char *cmd) { return run(addr, cmd, NULL); }
int IteDC_ReadCmd(int addr, const char *cmd, char *reply) { return run(addr, cmd, reply); }

/* printf-style write with one float, e.g. VtSIWrite(a, "CURR:TRAN:ALEV %f", 1.5f). Only a single
   %f/%e/%g conversion (flags, width, precision allowed) is accepted. */
int VtSIWrite(int addr, const char *fmt, float value)
{
    char cmd[512];
    const char *p;
    int convs = 0;
    locale_t old;
    if (!fmt)
        return 0;
    for (p = fmt; *p; p++) {
        if (*p != '%')
            continue;
        if (*++p == '%')
            continue;
        while (*p && strchr("-+ #0", *p)) p++;
        while (isdigit((unsigned char)*p)) p++;
        if (*p == '.') for (p++; isdigit((unsigned char)*p); p++);
        if (*p == 'l') p++;
        if (!*p || !strchr("fFeEgG", *p) || ++convs > 1)
            return 0;
    }
    old = enter();                    /* "C" locale: '.' as the decimal point */
    snprintf(cmd, sizeof cmd, fmt, (double)value);
    leave(old);
    return run(addr, cmd, NULL);
}

/* The function-level calls, each the SCPI command it stands for. */
int IteLoad_LocalMode(int a) { return run(a, "SYST:LOC", NULL); }
int IteLoad_SetTrigger(int a) { return run(a, "*TRG", NULL); }
int IteLoad_SetInputState(int a, const char *v) { return runf(a, NULL, "INP %s", S(v)); }
int IteLoad_SetRemoteSense(int a, const char *v) { return runf(a, NULL, "REM:SENS %s", S(v)); }
int IteLoad_SetVoltRange(int a, const char *v) { return runf(a, NULL, "VOLT:RANG %s", S(v)); }
int IteLoad_SetCurrRange(int a, const char *v) { return runf(a, NULL, "CURR:RANG %s", S(v)); }
int IteLoad_SetPowRange(int a, const char *v) { return runf(a, NULL, "POW:RANG %s", S(v)); }
int IteLoad_SetResRange(int a, const char *v) { return runf(a, NULL, "RES:RANG %s", S(v)); }
int IteLoad_SetLedRange(int a, const char *v) { return runf(a, NULL, "LED:RANG %s", S(v)); }
int IteLoad_SetLedVolt(int a, const char *v) { return runf(a, NULL, "LED:VOLT %s", S(v)); }
int IteLoad_SetLedCurr(int a, const char *v) { return runf(a, NULL, "LED:CURR %s", S(v)); }
int IteLoad_SetLedCoef(int a, const char *v) { return runf(a, NULL, "LED:COEF %s", S(v)); }
int IteLoad_SetTranState(int a, const char *v) { return runf(a, NULL, "TRAN %s", S(v)); }
int IteLoad_SetCurrSlewPositive(int a, const char *v) { return runf(a, NULL, "CURR:SLEW:POS %s", S(v)); }
int IteLoad_SetCurrSlewNegative(int a, const char *v) { return runf(a, NULL, "CURR:SLEW:NEG %s", S(v)); }
int IteLoad_SetListSave(int a, const char *v) { return runf(a, NULL, "LIST:SAV %s", S(v)); }
int IteLoad_SetListRecall(int a, const char *v) { return runf(a, NULL, "LIST:RCL %s", S(v)); }
int IteLoad_SetListVolt(int a, const char *step, const char *v) { return runf(a, NULL, "LIST:LEV %s,%s", S(step), S(v)); }
int IteLoad_SetListWidth(int a, const char *step, const char *v) { return runf(a, NULL, "LIST:WID %s,%s", S(step), S(v)); }
int IteLoad_GetLedVolt(int a, const char *which, char *r) { return runf(a, r, "LED:VOLT? %s", S(which)); }
int IteLoad_GetLedCurr(int a, const char *which, char *r) { return runf(a, r, "LED:CURR? %s", S(which)); }
int IteLoad_GetLedCoef(int a, const char *which, char *r) { return runf(a, r, "LED:COEF? %s", S(which)); }
int IteLoad_GetCurrRange(int a, const char *which, char *r) { return runf(a, r, "CURR:RANG? %s", S(which)); }
int IteLoad_GetLedRange(int a, const char *which, char *r) { return runf(a, r, "LED:RANG? %s", S(which)); }
int IteLoad_GetStatQuesCond(int a, char *r) { return run(a, "STAT:QUES:COND?", r); }
int IteLoad_GetInputState(int a, char *r) { return run(a, "INP?", r); }

/* Transient settings apply to the present mode: CURR:, VOLT:, RES: or POW:TRAN:... */
static int tran(int addr, const char *what, const char *v)
{
    char cmd[512];
    locale_t old = enter();
    ivl_load *b = board(addr);
    int r = 0;
    if (b) {
        snprintf(cmd, sizeof cmd, "%s:TRAN:%s %s", load_func_root(b), what, S(v));
        r = load_command(b, cmd, NULL, 0);
    }
    leave(old);
    return r;
}

int IteLoad_SetTranMode(int a, const char *v) { return tran(a, "MODE", v); }
int IteLoad_SetTranLevelA(int a, const char *v) { return tran(a, "ALEV", v); }
int IteLoad_SetTranLevelB(int a, const char *v) { return tran(a, "BLEV", v); }
int IteLoad_SetTranWidthA(int a, const char *v) { return tran(a, "AWID", v); }
int IteLoad_SetTranWidthB(int a, const char *v) { return tran(a, "BWID", v); }

/* ---- resource enumeration ---------------------------------------------------------------- */

typedef struct { char (*slot)[SLOT]; int n; } res_list;

static int res_has(const res_list *l, const char *s)
{
    int i;
    for (i = 0; i < l->n; i++)
        if (strcasecmp(l->slot[i], s) == 0)
            return 1;
    return 0;
}

static void res_add(res_list *l, const char *s)
{
    if (l->n < ENUM_SLOTS && *s && !res_has(l, s)) {
        memset(l->slot[l->n], 0, SLOT);
        snprintf(l->slot[l->n++], SLOT, "%s", s);
    }
}

/* Configured LOADSOURCEs of one bus. The host's untouched defaults ("USB:", "GPIB0::") end in
   ':' and name no instrument, so they are left out. */
static void add_configured(res_list *l, const char *prefix, int serial)
{
    ini_dev *devs = calloc(MAX_BOARDS, sizeof *devs);
    int n, i;
    if (!devs)
        return;
    n = read_ini(devs, MAX_BOARDS);
    for (i = 0; i < n; i++) {
        const char *s = devs[i].source;
        size_t len = strlen(s);
        if (serial ? devs[i].baud[0] != 0 : strncasecmp(s, prefix, strlen(prefix)) == 0 && len && s[len - 1] != ':')
            res_add(l, s);
    }
    free(devs);
}

static int finish(res_list *l, int *count)
{
    if (count)
        *count = l->n;
    return 1;
}

static int cmp_port(const void *a, const void *b)
{
    const char *x = *(const char *const *)a, *y = *(const char *const *)b;
    size_t px = strcspn(x, "0123456789"), py = strcspn(y, "0123456789");
    int c = px != py ? (int)px - (int)py : strncmp(x, y, px);
    return c ? c : atoi(x + px) - atoi(y + py);
}

/* Serial ports of this machine: /dev/ttyS<n> whose UART exists (sysfs type not 0), /dev/ttyUSB<n>
   and /dev/ttyACM<n>, named as VISA resources like the host's default "ASRL1::INSTR":
   ttyS<n> -> ASRL<n+1>::INSTR, others -> ASRL/dev/ttyUSB0::INSTR. Ports that BaseConfig.ini already
   uses for a serial board are listed too, so they can be picked again. */
int IteDC_GetSeries(char *buf, int *count)
{
    res_list l = { (char (*)[SLOT])buf, 0 };
    char *names[ENUM_SLOTS];
    int nn = 0, i;
    struct dirent *e;
    DIR *d;
    locale_t old = enter();
    if (!buf) { leave(old); return 0; }
    if ((d = opendir("/dev")) != NULL) {
        while ((e = readdir(d)) != NULL && nn < ENUM_SLOTS) {
            const char *s = e->d_name, *num;
            if (!strncmp(s, "ttyS", 4)) num = s + 4;
            else if (!strncmp(s, "ttyUSB", 6) || !strncmp(s, "ttyACM", 6)) num = s + 6;
            else continue;
            if (!*num || strspn(num, "0123456789") != strlen(num))
                continue;
            if (num == s + 4) {               /* legacy port: keep it only if a UART answers */
                char path[300];
                FILE *f;
                int type = -1;
                snprintf(path, sizeof path, "/sys/class/tty/%s/type", s);
                if ((f = fopen(path, "r")) != NULL) {
                    if (fscanf(f, "%d", &type) != 1) type = -1;
                    fclose(f);
                }
                if (type == 0)
                    continue;
            }
            if ((names[nn] = strdup(s)) != NULL)
                nn++;
        }
        closedir(d);
    }
    qsort(names, (size_t)nn, sizeof names[0], cmp_port);
    for (i = 0; i < nn; i++) {
        char res[SLOT];
        if (!strncmp(names[i], "ttyS", 4))
            snprintf(res, sizeof res, "ASRL%d::INSTR", atoi(names[i] + 4) + 1);
        else
            snprintf(res, sizeof res, "ASRL/dev/%s::INSTR", names[i]);
        res_add(&l, res);
        free(names[i]);
    }
    add_configured(&l, "", 1);
    i = finish(&l, count);
    leave(old);
    return i;
}

/* USB: the USB resources configured in BaseConfig.ini, then SIM_FREE more simulated instruments
   with serial numbers SIM8912nnnnn counted up from 1, skipping those already listed - so there is
   always something new to pick, also before anything is configured - and one LED variant
   (SIM8912Ennnnn). */
int IteDC_GetUsb(char *buf, int *count)
{
    res_list l = { (char (*)[SLOT])buf, 0 };
    char res[SLOT];
    int k, added = 0, r;
    locale_t old = enter();
    if (!buf) { leave(old); return 0; }
    add_configured(&l, "USB", 0);
    for (k = 1; added < SIM_FREE && k < 100000; k++) {
        snprintf(res, sizeof res, "USB0::0xFFFF::0x8912::SIM8912%05d::INSTR", k);
        if (!res_has(&l, res)) { res_add(&l, res); added++; }
    }
    /* and one simulated LED variant (IT8912E) that is not configured yet */
    for (k = 1; k < 100000; k++) {
        snprintf(res, sizeof res, "USB0::0xFFFF::0x8912::SIM8912E%05d::INSTR", k);
        if (!res_has(&l, res)) { res_add(&l, res); break; }
    }
    r = finish(&l, count);
    leave(old);
    return r;
}

/* GPIB: the GPIB resources configured in BaseConfig.ini, then the first SIM_FREE primary addresses
   (1..30) on GPIB0 that are not listed yet. */
int IteDC_GetGpib(char *buf, int *count)
{
    res_list l = { (char (*)[SLOT])buf, 0 };
    char res[SLOT];
    int k, added = 0, r;
    locale_t old = enter();
    if (!buf) { leave(old); return 0; }
    add_configured(&l, "GPIB", 0);
    for (k = 1; added < SIM_FREE && k <= 30; k++) {
        snprintf(res, sizeof res, "GPIB0::%d::INSTR", k);
        if (!res_has(&l, res)) { res_add(&l, res); added++; }
    }
    r = finish(&l, count);
    leave(old);
    return r;
}
