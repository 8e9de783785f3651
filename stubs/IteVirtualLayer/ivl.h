/*
 * Stand-in for the instrument driver library IteVirtualLayer.dll and the electronic loads behind
 * it: declarations shared by ivl_driver.c (the exported driver functions, boards, enumeration)
 * and ivl_load.c (one simulated IT8912 electronic load that understands the SCPI commands the
 * programs send).
 */
#ifndef IVL_H
#define IVL_H

#define IVL_HIDDEN __attribute__((visibility("hidden")))
#define IVL_REPLY_LEN 255 /* the callers' reply and name buffers are byte[255] */

typedef struct {
    char key[64];  /* normalised SCPI header, "#index" for indexed settings, "F<n>/" for list files */
    char val[128];
} ivl_kv;

typedef struct {
    char name[128];   /* DEVICENAME of its [DeviceN] section: alias@channel */
    char model[16];   /* "IT8912", or "IT8912E" (LED variant) when DRIVERTYPE or the resource asks for it */
    char serial[40];
    ivl_kv *kv;       /* every setting; absent keys take their default */
    int nkv, capkv;
    /* run-time state */
    long long t_last; /* microseconds, monotonic; time of the last capacity update */
    double i_last;    /* input current since t_last, amperes */
    double cap_ah;    /* capacity drawn since the input was last switched on */
    long long t_trig; /* last trigger */
    int triggered, toggle_b;
    long long t_list; /* list run start */
    int list_running;
} ivl_load;

/* Power-on state (keeps nothing but name, model and serial). */
IVL_HIDDEN void load_reset(ivl_load *b);
/* Executes one SCPI command. A query writes its answer (NUL-terminated, zero-filled to replylen)
   into reply when reply is not NULL. Returns 1 on success, 0 on a rejected command. */
IVL_HIDDEN int load_command(ivl_load *b, const char *cmd, char *reply, int replylen);
/* SCPI root of the present operating mode: "CURR", "VOLT", "RES" or "POW" (LED mode -> "CURR"). */
IVL_HIDDEN const char *load_func_root(ivl_load *b);

#endif
