/* Stand-in for the AcaTts TTS engine, built on espeak-ng: declarations shared by acatts.c and
 * acdict.c. Numeric values mirror the enums of the C# wrapper (BabTTSAPI.cs, BabTTSNet.cs). */
#ifndef ACATTS_H
#define ACATTS_H
#include <stdint.h>
#include <stddef.h>
#include <pthread.h>

enum { W_NOMOREDATA = 3, W_NOTFULLY = 2, W_NOTPROCESSED = 1, E_NOERROR = 0, E_NOMEM = -1,
       E_ISPLAYING = -3, E_SPEAKERROR = -4, E_PROCESSERROR = -7, E_NOTVALID = -10, E_THREAD = -11,
       E_FILEWRITE = -14, E_FILEOPEN = -15, E_DICT_OPEN = -17, E_DICT_WRITE = -18, E_DICT_READ = -19,
       E_DICT_NOENTRY = -20, E_NOTIMPL = -21, E_NODICT = -23 };

typedef int32_t (*bab_cb)(uint32_t cookie, uint32_t msg, uint32_t w, int32_t l);
typedef int32_t (*imp_cb)(void *inst, uint32_t msg, uint32_t w, int32_t l);

/* one engine phoneme: symbol (an espeak-ng mnemonic), IPA, example, espeak aliases */
typedef struct { char sym[16]; uint16_t ipa; char ex[128]; char alias[64]; } pho_t;

typedef struct {
    char name[32], espeak[32], iso[32], lang[32], disp[32], code[32], nlp[32], speaker[32];
    int gender, age, cp, khz, langid, speed;
    char path[512], lpath[512];
    pho_t *pho; int npho;
} voice_t;

typedef struct { char *word, *trans; int type; } entry_t;

typedef struct {
    uint32_t id; char file[1024], lang[32], desc[256], name[260], pw[24];
    int64_t created, modified; uint32_t rev; int enabled, dirty;
    entry_t *e; int n, cap;                 /* sorted by strcmp of word */
} dict_t;

#define MAXDICT 16
#define NPARAM 36
typedef struct job job_t;
typedef struct inst {
    bab_cb cb; uint32_t cookie; int voice;  /* voice: index in g_v, -1 = none */
    uint32_t set[NPARAM];
    dict_t *d[MAXDICT]; int nd; uint32_t next_id;
    pthread_mutex_t mx; pthread_cond_t cv;
    int playing, paused, stop, in_cb, threads, released;
    job_t *job;
    int16_t *rb; size_t rbn, rbpos;         /* InsertText/ReadBuffer samples */
} inst_t;

extern voice_t *g_v; extern int g_nv;
int ensure_init(void);
const voice_t *voice_by_lang(const char *lang);
const char *user_dir(void);
char *cpconv(const char *s, int cpfrom, int cpto, int *lossy);   /* cp 0 = UTF-8 */
void fixpath(char *p);                                             /* '\' -> '/' */
char *read_file(const char *path, size_t *len);
int u8dec(const unsigned char *s, uint32_t *cp);
void u16cpy(uint16_t *d, int n, const char *s);
int put(char *buf, uint32_t size, const char *s);
int pho_check(const voice_t *v, const char *trans, char *out, size_t size); /* # bad tokens */
/* acdict.c */
dict_t *dict_get(inst_t *in, uint32_t h);
const entry_t *dict_lookup(inst_t *in, const char *word);
void dict_free(dict_t *d);
int load_deflist(inst_t *in);
#endif
