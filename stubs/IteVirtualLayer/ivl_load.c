/*
 * Stand-in for the electronic load behind the IteVirtualLayer.dll driver: one simulated IT8912
 * (80 V / 40 A / 200 W class) per board, connected to a fixed source of 12 V with 0.1 ohm internal
 * resistance. It keeps every SCPI setting it is sent; a set command stores its value, the matching
 * query returns it, "X? MAX|MIN|DEF" return the limits, and MEAS:VOLT?/CURR?/POW?/RES?/CAP? follow
 * from the operating mode, the set (or transient / list) level and the input state.
 *
 * Headers are case-insensitive and accepted in long or short SCPI form: each keyword is reduced
 * to its short form (CURRENT -> CURR, VOLTAGE -> VOLT, POWER -> POW, SENSE -> SENS, SHORT -> SHOR,
 * numeric suffixes kept: CURRENT1 -> CURR1). Replies are plain decimals with '.' and no exponent.
 * The caller (ivl_driver.c) holds the lock and has switched the thread to the "C" locale.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "ivl.h"

#define SRC_VOLT 12.0    /* the fixed source the load sinks from */
#define SRC_RES 0.1      /* its internal resistance */
#define HW_VMAX 80.0
#define HW_IMAX 40.0
#define HW_PMAX 200.0
#define WID_MIN 0.00002  /* transient / list widths, seconds */
#define WID_MAX 3600.0
#define SLEW_MIN 0.001   /* current slew, A/us */
#define SLEW_MAX 2.5
#define LIST_FILES 100   /* LIST:SAV / LIST:RCL file indexes 0..99 */
#define NO_CURRENT_RES 999999.0 /* MEAS:RES? with no current flowing */

enum { K_NUM = 1, K_INT, K_BOOL, K_SLOW, K_FUNC, K_TMODE, K_FMODE };
typedef struct { int kind; double min, max, def; } spec_t;

static long long now_us(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (long long)ts.tv_sec * 1000000LL + ts.tv_nsec / 1000;
}

/* ---- settings store ---------------------------------------------------------------------- */

static ivl_kv *kv_find(ivl_load *b, const char *key)
{
    int i;
    for (i = 0; i < b->nkv; i++)
        if (strcmp(b->kv[i].key, key) == 0)
            return &b->kv[i];
    return NULL;
}

static const char *kv_get(ivl_load *b, const char *key)
{
    ivl_kv *e = kv_find(b, key);
    return e ? e->val : NULL;
}

static int kv_set(ivl_load *b, const char *key, const char *val)
{
    ivl_kv *e = kv_find(b, key);
    if (!e) {
        if (b->nkv == b->capkv) {
            int cap = b->capkv ? b->capkv * 2 : 64;
            ivl_kv *n = realloc(b->kv, (size_t)cap * sizeof *n);
            if (!n)
                return 0;
            b->kv = n;
            b->capkv = cap;
        }
        e = &b->kv[b->nkv++];
        snprintf(e->key, sizeof e->key, "%s", key);
    }
    snprintf(e->val, sizeof e->val, "%s", val);
    return 1;
}

static void kv_del_prefix(ivl_load *b, const char *prefix)
{
    int i, j = 0;
    size_t n = strlen(prefix);
    for (i = 0; i < b->nkv; i++)
        if (strncmp(b->kv[i].key, prefix, n) != 0)
            b->kv[j++] = b->kv[i];
    b->nkv = j;
}

void load_reset(ivl_load *b)
{
    kv_del_prefix(b, ""); /* everything */
    b->t_last = 0;
    b->i_last = b->cap_ah = 0;
    b->t_trig = b->t_list = 0;
    b->triggered = b->toggle_b = b->list_running = 0;
}

/* ---- text helpers ------------------------------------------------------------------------ */

static int is_vowel(char c) { return c == 'A' || c == 'E' || c == 'I' || c == 'O' || c == 'U'; }

/* Short form of one SCPI keyword: upper case, first four letters, or three when the fourth is a
   vowel (CURRent, VOLTage, POWer, LEVel, RESistance, SAVe); a numeric suffix is kept. WIDTh and
   RECall are given the forms the programs send (WID, RCL). */
static void short_form(const char *w, size_t n, char *out, size_t outsz)
{
    char word[64], suffix[64];
    size_t k, d;
    for (k = 0; k < n && k < sizeof word - 1; k++)
        word[k] = (char)toupper((unsigned char)w[k]);
    word[k] = 0;
    for (d = k; d > 0 && isdigit((unsigned char)word[d - 1]); d--)
        ;
    snprintf(suffix, sizeof suffix, "%s", word + d);
    word[d] = 0;
    if (d >= 4 && is_vowel(word[3]))
        word[3] = 0;
    else if (d > 4)
        word[4] = 0;
    if (strcmp(word, "WIDT") == 0)
        strcpy(word, "WID");
    else if (strcmp(word, "REC") == 0)
        strcpy(word, "RCL");
    snprintf(out, outsz, "%s%s", word, suffix);
}

/* A parameter as a keyword ("maximum" -> "MAX", "Continuous" -> "CONT"). */
static void word_of(const char *s, char *out, size_t outsz)
{
    size_t n;
    while (isspace((unsigned char)*s))
        s++;
    n = strlen(s);
    while (n && isspace((unsigned char)s[n - 1]))
        n--;
    short_form(s, n, out, outsz);
}

static int parse_num(const char *s, double *v)
{
    char *e;
    *v = strtod(s, &e);
    if (e == s)
        return 0;
    while (isspace((unsigned char)*e))
        e++;
    return *e == 0;
}

/* Plain decimal with '.', at most six decimals, trailing zeros dropped, never an exponent. */
static void fmt_num(double v, char *out, size_t n)
{
    char *p;
    if (v < 0.0000005 && v > -0.0000005)
        v = 0;
    snprintf(out, n, "%.6f", v);
    if (strchr(out, '.')) {
        p = out + strlen(out) - 1;
        while (*p == '0')
            *p-- = 0;
        if (*p == '.')
            *p = 0;
    }
    if (strcmp(out, "-0") == 0)
        strcpy(out, "0");
}

static double clampd(double v, double lo, double hi) { return v < lo ? lo : v > hi ? hi : v; }

/* Square root by Newton's method, so that only libc is needed. */
static double nsqrt(double x)
{
    double r;
    int i;
    if (x <= 0)
        return 0;
    r = x > 1 ? x : 1;
    for (i = 0; i < 64; i++)
        r = 0.5 * (r + x / r);
    return r;
}

/* ---- setting specifications -------------------------------------------------------------- */

static double num_setting(ivl_load *b, const char *key);

static const char *const MODE_ROOT[4] = { "CURR", "VOLT", "POW", "RES" };

static void mode_limits(ivl_load *b, int m, double *lo, double *hi, double *def)
{
    switch (m) {
    case 0: *lo = 0; *hi = num_setting(b, "CURR:RANG"); *def = 1; break;
    case 1: *lo = 0; *hi = num_setting(b, "VOLT:RANG"); *def = HW_VMAX; break;
    case 2: *lo = 0; *hi = num_setting(b, "POW:RANG"); *def = 10; break;
    default:
        if (num_setting(b, "RES:RANG") != 0) { *lo = 0.5; *hi = 7500; }  /* high range */
        else { *lo = 0.05; *hi = 10; }                                   /* low range */
        *def = 10;
        break;
    }
    *def = clampd(*def, *lo, *hi);
}

#define SP(k, lo, hi, de) do { sp->kind = (k); sp->min = (lo); sp->max = (hi); sp->def = (de); return 1; } while (0)

/* Kind, limits and default of a known setting (key without "#index"); 0 for unknown keys. */
static int get_spec(ivl_load *b, const char *key, spec_t *sp)
{
    int m;
    if (!strcmp(key, "VOLT:RANG")) SP(K_NUM, 1, HW_VMAX, HW_VMAX);
    if (!strcmp(key, "CURR:RANG") || !strcmp(key, "LIST:RANG")) SP(K_NUM, 0.1, HW_IMAX, HW_IMAX);
    if (!strcmp(key, "POW:RANG")) SP(K_NUM, 1, HW_PMAX, HW_PMAX);
    if (!strcmp(key, "RES:RANG")) SP(K_BOOL, 0, 1, 1);
    for (m = 0; m < 4; m++) {
        size_t n = strlen(MODE_ROOT[m]);
        const char *rest = key + n;
        if (strncmp(key, MODE_ROOT[m], n) != 0)
            continue;
        if (*rest == 0 || !strcmp(rest, ":TRAN:ALEV") || !strcmp(rest, ":TRAN:BLEV")) {
            double lo, hi, de;
            mode_limits(b, m, &lo, &hi, &de);
            SP(K_NUM, lo, hi, *rest ? lo : de);
        }
        if (!strcmp(rest, ":TRAN:AWID") || !strcmp(rest, ":TRAN:BWID")) SP(K_NUM, WID_MIN, WID_MAX, 0.001);
        if (!strcmp(rest, ":TRAN:MOD")) SP(K_TMODE, 0, 0, 0);
    }
    if (!strcmp(key, "CURR:SLEW:POS") || !strcmp(key, "CURR:SLEW:NEG") || !strcmp(key, "CURR:SLEW")
        || !strcmp(key, "LIST:SLEW"))
        SP(K_NUM, SLEW_MIN, SLEW_MAX, 0.1);
    if (!strcmp(key, "SENS:TIM:CURR1")) SP(K_NUM, 0, HW_IMAX, 4);
    if (!strcmp(key, "SENS:TIM:CURR2")) SP(K_NUM, 0, HW_IMAX, 36);
    if (!strcmp(key, "RES:VDR")) SP(K_NUM, 0, HW_VMAX, 0);
    if (!strcmp(key, "LED:VOLT")) SP(K_NUM, 0, HW_VMAX, 10);
    if (!strcmp(key, "LED:CURR")) SP(K_NUM, 0, HW_IMAX, 1);
    if (!strcmp(key, "LED:COEF")) SP(K_NUM, 0.001, 1, 0.2);
    if (!strcmp(key, "LED:RANG")) SP(K_BOOL, 0, 1, 1);
    if (!strcmp(key, "LIST:COUN")) SP(K_INT, 1, 65535, 1);   /* 65535 = repeat for ever */
    if (!strcmp(key, "LIST:STEP")) SP(K_INT, 1, 100, 2);
    if (!strcmp(key, "LIST:LEV")) SP(K_NUM, 0, num_setting(b, "LIST:RANG"), 0);
    if (!strcmp(key, "LIST:WID")) SP(K_NUM, WID_MIN, WID_MAX, 1);
    if (!strcmp(key, "LIST:SLOW")) SP(K_SLOW, 0, 1, 0);
    if (!strcmp(key, "INP") || !strcmp(key, "INP:SHOR") || !strcmp(key, "REM:SENS") || !strcmp(key, "TRAN")
        || !strcmp(key, "RES:LED") || !strcmp(key, "CURR:SLEW:STAT"))
        SP(K_BOOL, 0, 1, 0);
    if (!strcmp(key, "FUNC")) SP(K_FUNC, 0, 0, 0);
    if (!strcmp(key, "FUNC:MOD")) SP(K_FMODE, 0, 0, 0);
    return 0;
}

static void base_key(const char *key, char *base, size_t n)
{
    char *h;
    snprintf(base, n, "%s", key);
    if ((h = strchr(base, '#')) != NULL)
        *h = 0;
}

/* Numeric value of a setting: stored or default, clamped to its present limits. */
static double num_setting(ivl_load *b, const char *key)
{
    char base[64];
    spec_t sp;
    const char *v = kv_get(b, key);
    double x;
    base_key(key, base, sizeof base);
    if (!get_spec(b, base, &sp) || sp.kind > K_SLOW)
        return v ? strtod(v, NULL) : 0;
    x = v ? strtod(v, NULL) : sp.def;
    return clampd(x, sp.min, sp.max);
}

static const char *enum_default(int kind)
{
    return kind == K_FUNC ? "CURRENT" : kind == K_TMODE ? "CONTINUOUS" : "FIXED";
}

/* Reply text of a setting. Unknown and never-set keys answer "0". */
static void setting_text(ivl_load *b, const char *key, char *out, size_t n)
{
    char base[64];
    spec_t sp;
    const char *v = kv_get(b, key);
    base_key(key, base, sizeof base);
    if (!get_spec(b, base, &sp)) {
        snprintf(out, n, "%s", v ? v : "0");
        return;
    }
    switch (sp.kind) {
    case K_FUNC: case K_TMODE: case K_FMODE:
        snprintf(out, n, "%s", v ? v : enum_default(sp.kind));
        break;
    case K_INT: {
        double x = num_setting(b, key);
        snprintf(out, n, "%ld", (long)(x + 0.5));
        break;
    }
    default:
        fmt_num(num_setting(b, key), out, n);
    }
}

/* Stores a set command's parameter after checking and normalising it. */
static int store_setting(ivl_load *b, const char *key, const char *arg)
{
    char base[64], w[64], out[128];
    spec_t sp;
    double x;
    base_key(key, base, sizeof base);
    if (!get_spec(b, base, &sp))
        return kv_set(b, key, arg);          /* unknown: keep the text as sent */
    if (*arg == 0)
        return 0;
    word_of(arg, w, sizeof w);
    switch (sp.kind) {
    case K_NUM: case K_INT:
        if (!strcmp(w, "MAX")) x = sp.max;
        else if (!strcmp(w, "MIN")) x = sp.min;
        else if (!strcmp(w, "DEF")) x = sp.def;
        else if (!parse_num(arg, &x)) return 0;
        x = clampd(x, sp.min, sp.max);
        if (sp.kind == K_INT)
            snprintf(out, sizeof out, "%ld", (long)(x + 0.5));
        else
            fmt_num(x, out, sizeof out);
        return kv_set(b, key, out);
    case K_BOOL: case K_SLOW:
        if (sp.kind == K_SLOW && !strcmp(w, "HIGH")) x = 0;      /* high rate = not slow */
        else if (sp.kind == K_SLOW && !strcmp(w, "LOW")) x = 1;
        else if (!strcmp(w, "ON")) x = 1;
        else if (!strcmp(w, "OFF")) x = 0;
        else if (!parse_num(arg, &x)) return 0;
        return kv_set(b, key, x != 0 ? "1" : "0");
    case K_FUNC:
        if (!strcmp(w, "CURR")) return kv_set(b, key, "CURRENT");
        if (!strcmp(w, "VOLT")) return kv_set(b, key, "VOLTAGE");
        if (!strcmp(w, "RES")) return kv_set(b, key, "RESISTANCE");
        if (!strcmp(w, "POW")) return kv_set(b, key, "POWER");
        if (!strcmp(w, "LED")) return kv_set(b, key, "LED");
        return 0;
    case K_TMODE:
        if (!strcmp(w, "CONT")) return kv_set(b, key, "CONTINUOUS");
        if (!strcmp(w, "PULS")) return kv_set(b, key, "PULSE");
        if (!strcmp(w, "TOGG")) return kv_set(b, key, "TOGGLE");
        return 0;
    case K_FMODE:
        if (!strcmp(w, "FIX")) return kv_set(b, key, "FIXED");
        if (!strcmp(w, "LIST")) return kv_set(b, key, "LIST");
        if (!strcmp(w, "TRAN")) return kv_set(b, key, "TRANSIENT");
        return 0;
    }
    return 0;
}

const char *load_func_root(ivl_load *b)
{
    const char *f = kv_get(b, "FUNC");
    if (!f || !strcmp(f, "CURRENT") || !strcmp(f, "LED")) return "CURR";
    if (!strcmp(f, "VOLTAGE")) return "VOLT";
    if (!strcmp(f, "RESISTANCE")) return "RES";
    return "POW";
}

/* ---- the load's behaviour ---------------------------------------------------------------- */

static int is_on(ivl_load *b, const char *key) { return num_setting(b, key) != 0; }

static long long width_us(ivl_load *b, const char *key)
{
    long long w = (long long)(num_setting(b, key) * 1e6 + 0.5);
    return w < 20 ? 20 : w;
}

/* Level of mode root m ("CURR", ...) at time t: list step, transient A/B level or set value. */
static double level(ivl_load *b, const char *m, long long t)
{
    char k[64], text[32];
    if (!strcmp(m, "CURR") && b->list_running) {
        int steps = (int)num_setting(b, "LIST:STEP"), count = (int)num_setting(b, "LIST:COUN"), i;
        long long total = 0, el = t - b->t_list;
        for (i = 1; i <= steps; i++) {
            snprintf(k, sizeof k, "LIST:WID#%d", i);
            total += width_us(b, k);
        }
        if (count != 65535 && el >= total * count) {
            b->list_running = 0;  /* finished: the last step's level stays */
            snprintf(k, sizeof k, "LIST:LEV#%d", steps);
            return num_setting(b, k);
        }
        el %= total;
        for (i = 1; i <= steps; i++) {
            snprintf(k, sizeof k, "LIST:WID#%d", i);
            if (el < width_us(b, k) || i == steps)
                break;
            el -= width_us(b, k);
        }
        snprintf(k, sizeof k, "LIST:LEV#%d", i);
        return num_setting(b, k);
    }
    if (is_on(b, "TRAN")) {
        double a, bl;
        long long wa, wb;
        snprintf(k, sizeof k, "%s:TRAN:ALEV", m); a = num_setting(b, k);
        snprintf(k, sizeof k, "%s:TRAN:BLEV", m); bl = num_setting(b, k);
        snprintf(k, sizeof k, "%s:TRAN:AWID", m); wa = width_us(b, k);
        snprintf(k, sizeof k, "%s:TRAN:BWID", m); wb = width_us(b, k);
        snprintf(k, sizeof k, "%s:TRAN:MOD", m); setting_text(b, k, text, sizeof text);
        if (!strcmp(text, "CONTINUOUS"))     /* A for width A, B for width B, from the trigger on */
            return b->triggered && (t - b->t_trig) % (wa + wb) >= wa ? bl : a;
        if (!strcmp(text, "PULSE"))          /* B for width B after each trigger */
            return b->triggered && t - b->t_trig < wb ? bl : a;
        return b->toggle_b ? bl : a;         /* TOGGLE: each trigger switches A <-> B */
    }
    return num_setting(b, m);
}

/* Operating point on the 12 V / 0.1 ohm source: input current and terminal voltage. */
static void simulate(ivl_load *b, long long t, double *v, double *i)
{
    const char *f = kv_get(b, "FUNC");
    double c;
    if (!is_on(b, "INP")) {
        *i = 0;
        *v = SRC_VOLT;
        return;
    }
    if (is_on(b, "INP:SHOR")) {
        c = HW_IMAX;
    } else if (!f || !strcmp(f, "CURRENT")) {
        c = level(b, "CURR", t);
    } else if (!strcmp(f, "VOLTAGE")) {
        double vs = level(b, "VOLT", t);
        c = vs >= SRC_VOLT ? 0 : (SRC_VOLT - vs) / SRC_RES;
    } else if (!strcmp(f, "RESISTANCE")) {
        double r = level(b, "RES", t), vd = is_on(b, "RES:LED") ? num_setting(b, "RES:VDR") : 0;
        c = SRC_VOLT > vd ? (SRC_VOLT - vd) / (r + SRC_RES) : 0;
    } else if (!strcmp(f, "POWER")) {
        double p = level(b, "POW", t), d = SRC_VOLT * SRC_VOLT - 4 * SRC_RES * p;
        c = d > 0 ? (SRC_VOLT - nsqrt(d)) / (2 * SRC_RES) : SRC_VOLT / (2 * SRC_RES);
    } else { /* LED: V = Vd + Rd * I with Rd = coef * Vo / Io, Vd = Vo * (1 - coef) */
        double vo = num_setting(b, "LED:VOLT"), io = num_setting(b, "LED:CURR"), k = num_setting(b, "LED:COEF");
        double rd = io > 0 ? k * vo / io : 0, vd = vo * (1 - k);
        c = SRC_VOLT > vd ? (SRC_VOLT - vd) / (rd + SRC_RES) : 0;
    }
    c = clampd(c, 0, HW_IMAX);
    if (c * (SRC_VOLT - c * SRC_RES) > HW_PMAX) /* power rating: P = I (Vs - I R) <= PMAX */
        c = (SRC_VOLT - nsqrt(SRC_VOLT * SRC_VOLT - 4 * SRC_RES * HW_PMAX)) / (2 * SRC_RES);
    *i = c;
    *v = SRC_VOLT - c * SRC_RES;
}

/* Adds the charge drawn since the last call to the capacity. */
static void advance(ivl_load *b, long long t)
{
    if (b->t_last && is_on(b, "INP"))
        b->cap_ah += b->i_last * (double)(t - b->t_last) / 3.6e9;
    b->t_last = t;
}

static void trigger(ivl_load *b, long long t)
{
    const char *fm = kv_get(b, "FUNC:MOD");
    b->t_trig = t;
    b->triggered = 1;
    b->toggle_b = !b->toggle_b;
    if (fm && !strcmp(fm, "LIST")) {
        b->list_running = 1;
        b->t_list = t;
    }
}

/* LIST:SAV n copies the list settings to file n; LIST:RCL n copies them back (a file never saved
   gives the default list). */
static int list_file(ivl_load *b, const char *arg, int save)
{
    char pre[16], key[64];
    double x;
    int n, i, cnt;
    if (!parse_num(arg, &x) || x < 0 || x >= LIST_FILES)
        return 0;
    n = (int)x;
    snprintf(pre, sizeof pre, "F%d/", n);
    kv_del_prefix(b, save ? pre : "LIST:");
    cnt = b->nkv;
    for (i = 0; i < cnt; i++) {
        const char *k = b->kv[i].key;
        if (save && strncmp(k, "LIST:", 5) == 0)
            snprintf(key, sizeof key, "%s%s", pre, k);
        else if (!save && strncmp(k, pre, strlen(pre)) == 0)
            snprintf(key, sizeof key, "%s", k + strlen(pre));
        else
            continue;
        {
            char val[sizeof b->kv[i].val];  /* kv_set may move the array */
            memcpy(val, b->kv[i].val, sizeof val);
            if (!kv_set(b, key, val))
                return 0;
        }
    }
    return 1;
}

/* ---- command parsing and dispatch -------------------------------------------------------- */

typedef struct {
    char key[64];   /* normalised header without '?' */
    char arg[160];  /* parameter text */
    int query;
} scpi_t;

static int parse(const char *s, scpi_t *c)
{
    const char *h, *p, *end;
    size_t hl, n;
    memset(c, 0, sizeof *c);
    while (isspace((unsigned char)*s) || *s == ':')
        s++;
    for (h = s; *s && !isspace((unsigned char)*s); s++)
        ;
    hl = (size_t)(s - h);
    if (hl == 0)
        return 0;
    while (isspace((unsigned char)*s))
        s++;
    n = strlen(s);
    while (n && isspace((unsigned char)s[n - 1]))
        n--;
    snprintf(c->arg, sizeof c->arg, "%.*s", (int)n, s);
    if (h[hl - 1] == '?') {
        c->query = 1;
        hl--;
    }
    if (h[0] == '*') {                      /* common command: *IDN?, *RST, *TRG ... */
        for (n = 0; n < hl && n < sizeof c->key - 1; n++)
            c->key[n] = (char)toupper((unsigned char)h[n]);
        return 1;
    }
    for (end = h + hl; h < end; h = p + 1) {  /* keywords separated by ':' */
        char node[32], prev[32] = "";
        size_t kl = strlen(c->key);
        for (p = h; p < end && *p != ':'; p++)
            ;
        if (p == h)
            continue;
        short_form(h, (size_t)(p - h), node, sizeof node);
        if (kl) {
            const char *lc = strrchr(c->key, ':');
            snprintf(prev, sizeof prev, "%s", lc ? lc + 1 : c->key);
        }
        if (!strcmp(node, "FETC"))
            strcpy(node, "MEAS");
        if ((kl == 0 && !strcmp(node, "SOUR") && p < end)         /* [SOURce:]CURR */
            || !strcmp(node, "IMM")                                /* [:IMMediate] */
            || (!strcmp(node, "LEV") && (!strcmp(prev, "CURR") || !strcmp(prev, "VOLT")
                || !strcmp(prev, "POW") || !strcmp(prev, "RES")))  /* CURR[:LEVel] */
            || (!strcmp(node, "SCAL") && !strcmp(prev, "MEAS")))   /* MEAS[:SCALar] */
            continue;
        snprintf(c->key + kl, sizeof c->key - kl, "%s%s", kl ? ":" : "", node);
    }
    if (!strcmp(c->key, "INP:STAT"))         /* INPut[:STATe] */
        strcpy(c->key, "INP");
    return c->key[0] != 0;
}

/* "3" / " 03 " / "3.0" -> "3"; other index text is kept upper-cased and trimmed. */
static void index_text(const char *s, size_t n, char *out, size_t outsz)
{
    char tmp[64];
    double x;
    size_t i;
    while (n && isspace((unsigned char)*s)) { s++; n--; }
    while (n && isspace((unsigned char)s[n - 1])) n--;
    snprintf(tmp, sizeof tmp, "%.*s", (int)n, s);
    if (parse_num(tmp, &x) && x == (double)(long)x) {
        snprintf(out, outsz, "%ld", (long)x);
        return;
    }
    for (i = 0; tmp[i]; i++)
        tmp[i] = (char)toupper((unsigned char)tmp[i]);
    snprintf(out, outsz, "%s", tmp);
}

static int do_query(ivl_load *b, scpi_t *c, long long t, char *out, size_t n)
{
    const char *k = c->key;
    char w[64], base[64], key[64];
    double v, i;
    spec_t sp;
    if (!strcmp(k, "*IDN")) { snprintf(out, n, "SIMULATED,%s,%s,1.00", b->model, b->serial); return 1; }
    if (!strcmp(k, "*OPC")) { snprintf(out, n, "1"); return 1; }
    if (!strcmp(k, "SYST:ERR")) { snprintf(out, n, "0,\"No error\""); return 1; }
    if (!strncmp(k, "MEAS:", 5)) {
        simulate(b, t, &v, &i);
        if (!strncmp(k + 5, "VOLT", 4)) fmt_num(v, out, n);
        else if (!strncmp(k + 5, "CURR", 4)) fmt_num(i, out, n);
        else if (!strncmp(k + 5, "POW", 3)) fmt_num(v * i, out, n);
        else if (!strncmp(k + 5, "RES", 3)) fmt_num(i > 0.000001 ? v / i : NO_CURRENT_RES, out, n);
        else if (!strncmp(k + 5, "CAP", 3)) fmt_num(b->cap_ah, out, n);
        else snprintf(out, n, "0");
        return 1;
    }
    if (!strcmp(k, "STAT:QUES:COND")) {      /* bit 7 (0x80): a transient or list is running */
        simulate(b, t, &v, &i);              /* brings the list run up to date */
        snprintf(out, n, "%d", is_on(b, "INP") && (b->list_running || (is_on(b, "TRAN") && b->triggered)) ? 128 : 0);
        return 1;
    }
    if (!strcmp(k, "SENS:TIM:CURR:UP") || !strcmp(k, "SENS:TIM:CURR:DOWN")) {
        /* rise / fall time between the two SENSe:TIME:CURRent levels at the set slew (A/us) */
        double di = num_setting(b, "SENS:TIM:CURR2") - num_setting(b, "SENS:TIM:CURR1");
        double slew = num_setting(b, strstr(k, "UP") ? "CURR:SLEW:POS" : "CURR:SLEW:NEG");
        fmt_num((di < 0 ? -di : di) / slew * 1e-6, out, n);
        return 1;
    }
    if (!strcmp(k, "SENS:CURR:POS:PULS")) { fmt_num(num_setting(b, "CURR:TRAN:AWID"), out, n); return 1; }

    if (c->arg[0]) {
        word_of(c->arg, w, sizeof w);
        base_key(k, base, sizeof base);
        if ((!strcmp(w, "MAX") || !strcmp(w, "MIN") || !strcmp(w, "DEF")) && get_spec(b, base, &sp)
            && sp.kind <= K_SLOW) {
            fmt_num(w[1] == 'A' ? sp.max : w[1] == 'I' ? sp.min : sp.def, out, n);
            return 1;
        }
        index_text(c->arg, strlen(c->arg), w, sizeof w);   /* indexed: LIST:LEV? 3 */
        snprintf(key, sizeof key, "%s#%s", k, w);
        if (kv_get(b, key) || (get_spec(b, base, &sp) && !kv_get(b, k))) {
            setting_text(b, key, out, n);
            return 1;
        }
    }
    setting_text(b, k, out, n);
    return 1;
}

static int do_set(ivl_load *b, scpi_t *c, long long t)
{
    const char *k = c->key, *comma;
    char key[64], idx[32];
    int was_on, ok;
    if (!strcmp(k, "*TRG") || !strcmp(k, "TRIG")) { trigger(b, t); return 1; }
    if (!strcmp(k, "*RST")) {
        int i, j = 0;                     /* saved list files survive a reset */
        for (i = 0; i < b->nkv; i++)
            if (b->kv[i].key[0] == 'F' && isdigit((unsigned char)b->kv[i].key[1]))
                b->kv[j++] = b->kv[i];
        b->nkv = j;
        b->triggered = b->toggle_b = b->list_running = 0;
        return 1;
    }
    if (!strcmp(k, "LIST:SAV")) return list_file(b, c->arg, 1);
    if (!strcmp(k, "LIST:RCL")) return list_file(b, c->arg, 0);
    if (c->arg[0] == 0)                   /* SYST:REM, SYST:LOC, PROT:CLE, *CLS ... */
        return 1;

    comma = strchr(c->arg, ',');
    if (comma) {                          /* indexed setting: LIST:LEV 3,1.0 */
        index_text(c->arg, (size_t)(comma - c->arg), idx, sizeof idx);
        snprintf(key, sizeof key, "%s#%s", k, idx);
        while (isspace((unsigned char)*++comma))
            ;
        return store_setting(b, key, comma);
    }
    was_on = is_on(b, "INP");
    ok = store_setting(b, k, c->arg);
    if (!ok)
        return 0;
    if (!strcmp(k, "INP") && !was_on && is_on(b, "INP"))
        b->cap_ah = 0;                    /* capacity counts from input on */
    if (!strcmp(k, "TRAN"))
        b->triggered = b->toggle_b = 0;
    if (!strcmp(k, "FUNC:MOD"))
        b->list_running = 0;
    return 1;
}

int load_command(ivl_load *b, const char *cmd, char *reply, int replylen)
{
    scpi_t c;
    char out[IVL_REPLY_LEN];
    long long t = now_us();
    double v;
    int ok;
    if (reply && replylen > 0)
        memset(reply, 0, (size_t)replylen);
    if (!cmd || !parse(cmd, &c))
        return 0;
    advance(b, t);
    out[0] = 0;
    ok = c.query ? do_query(b, &c, t, out, sizeof out) : do_set(b, &c, t);
    simulate(b, t, &v, &b->i_last);
    if (ok && c.query && reply && replylen > 0)
        snprintf(reply, (size_t)replylen, "%s", out);
    return ok;
}
