/* Stand-in for the AcaTts TTS engine, built on espeak-ng: library set-up, voices, instances,
 * settings, synthesis (Write, Speak with events, InsertText/ReadBuffer), phonemes and licence.
 * Dictionaries are in acdict.c. Voices come from AcaTtsData/voices.txt beside the library. */
#define _GNU_SOURCE
#include "acatts.h"
#include <espeak-ng/speak_lib.h>
#include <ctype.h>
#include <dlfcn.h>
#include <errno.h>
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

enum { P_VOICE = 1, P_PITCH = 2, P_SPEED = 3, P_WAVEFORMAT = 4, P_VOLUME = 5, P_MSGMASK = 17,
       P_READINGMODE = 18, P_PAUSEPUNCT = 19, P_PAUSESPELL = 23, P_USEFILTER = 24,
       P_FILTER1 = 25, P_FILTER4 = 28 };
enum { EV_WORD = 1, EV_SENTENCE = 2, EV_TEXTBEGIN = 8, EV_TEXTEND = 0x40 };
#define READ_LETTER 0x01000000
#define READ_WORD   0x00800000
#define READ_TEXT   0x00400000
#define FLAG_FILE   1
#define FILE_RAW    0x8000

voice_t *g_v; int g_nv;
static int g_init, g_es_init, g_rate = 22050;
static char g_data[1024];
static pthread_mutex_t g_lk = PTHREAD_MUTEX_INITIALIZER;   /* library state */
static pthread_mutex_t g_es = PTHREAD_MUTEX_INITIALIZER;   /* espeak-ng is not re-entrant */

/* ---------- small helpers ---------- */
int u8dec(const unsigned char *s, uint32_t *cp)
{
    if (s[0] < 0x80) { *cp = s[0]; return 1; }
    int n = s[0] >= 0xF0 ? 4 : s[0] >= 0xE0 ? 3 : s[0] >= 0xC0 ? 2 : 1;
    uint32_t c = s[0] & (0x3F >> (n - 1));
    for (int i = 1; i < n; i++) {
        if ((s[i] & 0xC0) != 0x80) { *cp = 0xFFFD; return i; }
        c = c << 6 | (s[i] & 0x3F);
    }
    *cp = n == 1 ? 0xFFFD : c;
    return n;
}

void u16cpy(uint16_t *d, int n, const char *s)   /* UTF-8 -> UTF-16, NUL-terminated */
{
    const unsigned char *p = (const unsigned char *)(s ? s : "");
    int k = 0; uint32_t c;
    while (*p && k < n - 1) {
        p += u8dec(p, &c);
        if (c >= 0x10000) {
            if (k + 2 > n - 1) break;
            c -= 0x10000; d[k++] = 0xD800 | (c >> 10); d[k++] = 0xDC00 | (c & 0x3FF);
        } else d[k++] = (uint16_t)c;
    }
    d[k] = 0;
}

int put(char *buf, uint32_t size, const char *s)   /* copy to a caller buffer */
{
    if (!buf || !size) return E_NOTVALID;
    size_t n = strlen(s);
    if (n < size) { memcpy(buf, s, n + 1); return E_NOERROR; }
    n = size - 1;
    while (n && ((unsigned char)s[n] & 0xC0) == 0x80) n--;     /* don't cut a UTF-8 char */
    memcpy(buf, s, n); buf[n] = 0;
    return W_NOTFULLY;
}

void fixpath(char *p) { for (; p && *p; p++) if (*p == '\\') *p = '/'; }

char *read_file(const char *path, size_t *len)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    size_t cap = 4096, n = 0, r;
    char *b = malloc(cap + 1);
    while (b && (r = fread(b + n, 1, cap - n, f)) > 0)
        if ((n += r) == cap) b = realloc(b, (cap *= 2) + 1);
    fclose(f);
    if (b) b[n] = 0;
    if (len) *len = n;
    return b;
}

/* code page conversion; cp 0 = UTF-8. Unconvertible characters become '?' and set *lossy. */
char *cpconv(const char *s, int cpfrom, int cpto, int *lossy)
{
    char from[16] = "UTF-8", to[16] = "UTF-8";
    if (cpfrom) snprintf(from, sizeof from, "CP%d", cpfrom);
    if (cpto) snprintf(to, sizeof to, "CP%d", cpto);
    if (lossy) *lossy = 0;
    iconv_t cd = iconv_open(to, from);
    if (cd == (iconv_t)-1) return strdup(s);
    size_t inl = strlen(s), outl = inl * 4 + 8;
    char *out = malloc(outl), *ip = (char *)s, *op = out;
    while (inl && iconv(cd, &ip, &inl, &op, &outl) == (size_t)-1) {
        if (errno != EILSEQ && errno != EINVAL) break;
        if (lossy) *lossy = 1;
        uint32_t c; int k = cpfrom ? 1 : u8dec((const unsigned char *)ip, &c);
        ip += k; inl = inl > (size_t)k ? inl - k : 0;
        *op++ = '?'; outl--;
    }
    iconv_close(cd);
    *op = 0;
    return out;
}

const char *user_dir(void)
{
    static char d[1024];
    const char *e = getenv("ACATTS_USERDIR");
    if (e && *e) snprintf(d, sizeof d, "%s%s", e, e[strlen(e) - 1] == '/' ? "" : "/");
    else snprintf(d, sizeof d, "%s/.acatts/", getenv("HOME") ? getenv("HOME") : "/tmp");
    for (char *p = d + 1; *p; p++)                          /* mkdir -p */
        if (*p == '/') { *p = 0; mkdir(d, 0755); *p = '/'; }
    return d;
}

/* ---------- voices and phoneme tables ---------- */
static char *field(char **p)          /* next '|' or TAB separated field, trimmed */
{
    char *s = *p, *e;
    if (!s) return "";
    e = s + strcspn(s, "|\t");
    *p = *e ? e + 1 : NULL; *e = 0;
    while (*s == ' ') s++;
    for (e = s + strlen(s); e > s && (e[-1] == ' ' || e[-1] == '\r' || e[-1] == '\n'); ) *--e = 0;
    return s;
}

static void load_phonemes(voice_t *v)
{
    char fn[600], *b, *line, *sp;
    snprintf(fn, sizeof fn, "%sphonemes.txt", v->lpath);
    if (!(b = read_file(fn, NULL))) return;
    for (line = strtok_r(b, "\n", &sp); line; line = strtok_r(NULL, "\n", &sp)) {
        if (*line == '#' || *line == '\r' || !*line) continue;
        v->pho = realloc(v->pho, (v->npho + 1) * sizeof(pho_t));
        pho_t *p = &v->pho[v->npho++];
        char *q = line; uint32_t c = 0;
        snprintf(p->sym, sizeof p->sym, "%s", field(&q));
        u8dec((const unsigned char *)field(&q), &c);
        p->ipa = (uint16_t)c;
        snprintf(p->ex, sizeof p->ex, "%s", field(&q));
        snprintf(p->alias, sizeof p->alias, "%s", field(&q));
    }
    free(b);
}

int BabTtsInitDll(void)
{
    pthread_mutex_lock(&g_lk);
    if (g_init) { pthread_mutex_unlock(&g_lk); return E_NOERROR; }
    Dl_info di; char fn[1100], *b, *line, *sp;
    if (dladdr((void *)BabTtsInitDll, &di) && di.dli_fname) {
        snprintf(g_data, sizeof g_data, "%s", di.dli_fname);
        char *s = strrchr(g_data, '/');
        if (s) s[1] = 0; else strcpy(g_data, "./");
        strncat(g_data, "AcaTtsData/", sizeof g_data - strlen(g_data) - 1);
    }
    pthread_mutex_lock(&g_es);
    if (!g_es_init) {
        int r = espeak_Initialize(AUDIO_OUTPUT_SYNCHRONOUS, 0, NULL, espeakINITIALIZE_DONT_EXIT);
        if (r > 0) { g_rate = r; g_es_init = 1; }
    }
    pthread_mutex_unlock(&g_es);
    snprintf(fn, sizeof fn, "%svoices.txt", g_data);
    if (!g_es_init || !(b = read_file(fn, NULL))) { pthread_mutex_unlock(&g_lk); return E_PROCESSERROR; }
    for (line = strtok_r(b, "\n", &sp); line; line = strtok_r(NULL, "\n", &sp)) {
        if (*line == '#' || *line == '\r' || !*line) continue;
        g_v = realloc(g_v, (g_nv + 1) * sizeof(voice_t));
        voice_t *v = memset(&g_v[g_nv++], 0, sizeof(voice_t));
        char *q = line, *txt[8] = { v->name, v->espeak, v->iso, v->lang, v->disp, v->code, v->nlp, v->speaker };
        for (int k = 0; k < 8; k++) snprintf(txt[k], 32, "%s", field(&q));
        v->gender = !strcasecmp(field(&q), "male") ? 2 : 1;
        v->age = atoi(field(&q));
        v->cp = atoi(field(&q));
        v->khz = atoi(field(&q));
        v->langid = (int)strtol(field(&q), NULL, 0);
        v->speed = atoi(field(&q));
        if (v->speed <= 0) v->speed = 100;
        snprintf(v->path, sizeof v->path, "%svoices/%s/", g_data, v->name);
        snprintf(v->lpath, sizeof v->lpath, "%slanguages/%s/", g_data, v->nlp);
        load_phonemes(v);
    }
    free(b);
    g_init = 1;
    pthread_mutex_unlock(&g_lk);
    return E_NOERROR;
}

int BabTtsUninitDll(void)      /* espeak-ng and the voice list stay: live instances refer to them */
{
    return E_NOERROR;
}

int ensure_init(void) { return g_init ? E_NOERROR : BabTtsInitDll(); }

static const voice_t *find_voice(const char *name)
{
    if (ensure_init() < 0 || !name) return NULL;
    for (int i = 0; i < g_nv; i++) if (!strcasecmp(g_v[i].name, name)) return &g_v[i];
    return NULL;
}

const voice_t *voice_by_lang(const char *lang)
{
    for (int i = 0; i < g_nv; i++) if (!strcasecmp(g_v[i].lang, lang)) return &g_v[i];
    return NULL;
}

int BabTtsGetNumVoices(void) { return ensure_init() < 0 ? 0 : g_nv; }

int BabTtsEnumVoices(uint32_t index, char *name, uint32_t size)
{
    if (ensure_init() < 0) return E_PROCESSERROR;
    if (index >= (uint32_t)g_nv) return W_NOMOREDATA;
    return put(name, size, g_v[index].name);
}

typedef struct {
    uint16_t Name[64], Speaker[32], Language[8], Version[16];
    uint32_t Freq; int32_t Type; uint32_t Synth; int32_t Gender, Age;
    uint16_t Dialect[32], Style[16];
    uint32_t dwCodePage, dwCharset, dwSpeed; uint16_t wLangID;
} BABTTSINFO;

typedef struct {
    uint32_t dwStructSize, dwStructVersion;
    uint16_t Name[64], Speaker[32], Base[32], NlpEngine[32], Language[16], LanguageDisplay[16],
             DataVersion[16], NlpEngineVersion[16];
    uint32_t Freq; int32_t Type; uint32_t Synth; int32_t Gender, Age;
    uint16_t LanguageCode[16], LanguageISOCode[16], Dialect[32];
    uint16_t wLangID; uint32_t dwCodePage;
    uint16_t Style[16]; uint32_t dwSpeed;
    uint16_t Path[260], LanguagePath[260];
} BABTTSINFO2;

#define VERSION "1.0-espeak"
static void fill_info(BABTTSINFO *i, const voice_t *v, uint32_t speed)
{
    memset(i, 0, sizeof *i);
    u16cpy(i->Name, 64, v->name); u16cpy(i->Speaker, 32, v->speaker);
    u16cpy(i->Language, 8, v->lang); u16cpy(i->Version, 16, VERSION);
    i->Freq = v->khz; i->Type = 0; i->Synth = 0; i->Gender = v->gender; i->Age = v->age;
    u16cpy(i->Dialect, 32, v->iso); u16cpy(i->Style, 16, "Neutral");
    i->dwCodePage = v->cp; i->dwCharset = 0; i->dwSpeed = speed; i->wLangID = (uint16_t)v->langid;
}

static void fill_info2(BABTTSINFO2 *i, const voice_t *v, uint32_t speed)
{
    memset(i, 0, sizeof *i);
    i->dwStructSize = sizeof *i; i->dwStructVersion = 0x00010000;
    u16cpy(i->Name, 64, v->name); u16cpy(i->Speaker, 32, v->speaker);
    u16cpy(i->Base, 32, "espeak-ng"); u16cpy(i->NlpEngine, 32, v->nlp);
    u16cpy(i->Language, 16, v->lang); u16cpy(i->LanguageDisplay, 16, v->disp);
    u16cpy(i->DataVersion, 16, VERSION); u16cpy(i->NlpEngineVersion, 16, espeak_Info(NULL));
    i->Freq = v->khz; i->Type = 0; i->Synth = 0; i->Gender = v->gender; i->Age = v->age;
    u16cpy(i->LanguageCode, 16, v->code); u16cpy(i->LanguageISOCode, 16, v->iso);
    u16cpy(i->Dialect, 32, v->iso); i->wLangID = (uint16_t)v->langid; i->dwCodePage = v->cp;
    u16cpy(i->Style, 16, "Neutral"); i->dwSpeed = speed;
    u16cpy(i->Path, 260, v->path); u16cpy(i->LanguagePath, 260, v->lpath);
}

int BabTtsGetVoiceInfo(const char *voice, BABTTSINFO *info)
{
    const voice_t *v = find_voice(voice);
    if (!v || !info) return E_NOTVALID;
    fill_info(info, v, v->speed);
    return E_NOERROR;
}

int BabTtsGetVoiceInfoEx(const char *voice, BABTTSINFO2 *info)
{
    const voice_t *v = find_voice(voice);
    if (!v || !info) return E_NOTVALID;
    fill_info2(info, v, v->speed);
    return E_NOERROR;
}

typedef struct { int32_t Right, Type, dwMaxChannels, dwCurrentChannels, dwFeatures; uint32_t dwRemainingDays; } BABTTSLICINFO;

/* The stand-in licence holder: no voice ever has a licence, and no key is accepted. */
int BabTtsGetVoiceLicense(const char *voice, BABTTSLICINFO *info)
{
    if (!find_voice(voice) || !info) return E_NOTVALID;
    memset(info, 0, sizeof *info);
    info->Right = 0x01;                       /* LIC_RIGHT_NOLIC, Type LIC_TYPE_NONE */
    return E_NOERROR;
}

/* ---------- instances and settings ---------- */
static int param_ok(int p) { return p >= 1 && p <= 35 && !(p >= 6 && p <= 8) && p != 14 && p != 34; }

static void defaults(inst_t *in, const voice_t *v)
{
    in->set[P_PITCH] = 100; in->set[P_VOLUME] = 100; in->set[P_WAVEFORMAT] = 1;
    in->set[P_SPEED] = v ? v->speed : 100;
    in->set[P_VOICE] = v ? (uint32_t)(v - g_v) : 0;
}

int BabTtsCreate(void **out, bab_cb cb, uint32_t cookie)
{
    if (!out) return E_NOTVALID;
    if (ensure_init() < 0) return E_PROCESSERROR;
    inst_t *in = calloc(1, sizeof *in);
    if (!in) return E_NOMEM;
    in->cb = cb; in->cookie = cookie; in->voice = -1; in->next_id = 1;
    pthread_mutex_init(&in->mx, NULL); pthread_cond_init(&in->cv, NULL);
    defaults(in, NULL);
    in->set[P_MSGMASK] = EV_WORD | EV_SENTENCE | EV_TEXTBEGIN | EV_TEXTEND;
    load_deflist(in);
    *out = in;
    return E_NOERROR;
}

int BabTtsReset(inst_t *in);

static void free_inst(inst_t *in)
{
    for (int i = 0; i < in->nd; i++) dict_free(in->d[i]);
    free(in->rb);
    pthread_mutex_destroy(&in->mx); pthread_cond_destroy(&in->cv);
    free(in);
}

int BabTtsRelease(inst_t *in)
{
    if (!in) return E_NOTVALID;
    BabTtsReset(in);
    pthread_mutex_lock(&in->mx);
    int busy = in->threads;         /* a speaking thread still in a callback frees the instance itself */
    in->released = 1;
    pthread_mutex_unlock(&in->mx);
    if (!busy) free_inst(in);
    return E_NOERROR;
}

static void settings_file(const voice_t *v, char *fn, size_t n) { snprintf(fn, n, "%s%s.settings", user_dir(), v->name); }

int BabTtsOpen(inst_t *in, const char *voice, int32_t mode)
{
    (void)mode;
    const voice_t *v = find_voice(voice);
    if (!in || !v) return E_NOTVALID;
    BabTtsReset(in);
    in->voice = (int)(v - g_v);
    defaults(in, v);
    char fn[1200], *b, *line, *sp;                  /* per-voice settings saved by VMSaveSettings */
    settings_file(v, fn, sizeof fn);
    if ((b = read_file(fn, NULL))) {
        for (line = strtok_r(b, "\n", &sp); line; line = strtok_r(NULL, "\n", &sp)) {
            int p; unsigned val;
            if (sscanf(line, "%d=%u", &p, &val) == 2 && param_ok(p) && p != P_VOICE && p != P_MSGMASK)
                in->set[p] = val;
        }
        free(b);
    }
    return E_NOERROR;
}

int BabTtsVMSaveSettings(inst_t *in)
{
    if (!in || in->voice < 0) return E_NOTVALID;
    char fn[1200];
    settings_file(&g_v[in->voice], fn, sizeof fn);
    FILE *f = fopen(fn, "w");
    if (!f) return E_FILEWRITE;
    fprintf(f, "# AcaTts stand-in settings of voice %s: param-id=value\n", g_v[in->voice].name);
    for (int p = 2; p < NPARAM; p++) if (param_ok(p) && p != P_MSGMASK) fprintf(f, "%d=%u\n", p, in->set[p]);
    return fclose(f) ? E_FILEWRITE : E_NOERROR;
}

int BabTtsClose(inst_t *in)
{
    if (!in) return E_NOTVALID;
    BabTtsReset(in);
    in->voice = -1;
    return E_NOERROR;
}

int BabTtsGetInstanceInfo(inst_t *in, BABTTSINFO *info)
{
    if (!in || in->voice < 0 || !info) return E_NOTVALID;
    fill_info(info, &g_v[in->voice], in->set[P_SPEED]);
    return E_NOERROR;
}

int BabTtsGetInstanceInfoEx(inst_t *in, BABTTSINFO2 *info)
{
    if (!in || in->voice < 0 || !info) return E_NOTVALID;
    fill_info2(info, &g_v[in->voice], in->set[P_SPEED]);
    return E_NOERROR;
}

int BabTtsSetSettings(inst_t *in, int32_t p, uint32_t val)
{
    if (!in || !param_ok(p) || p == P_VOICE) return E_NOTVALID;
    if ((p == P_SPEED && (val < 33 || val > 300)) || (p == P_PITCH && (val < 30 || val > 500)) ||
        (p == P_READINGMODE && val && val != READ_LETTER && val != READ_WORD && val != READ_TEXT) ||
        (p >= P_PAUSEPUNCT && p <= P_PAUSESPELL && val > 5) ||
        (p >= P_FILTER1 && p <= P_FILTER4 && !in->set[P_USEFILTER]))
        return E_NOTVALID;
    in->set[p] = val;
    return E_NOERROR;
}

int BabTtsGetSettings(inst_t *in, int32_t p, uint32_t *val)
{
    if (!in || !param_ok(p) || !val) return E_NOTVALID;
    *val = in->set[p];
    return E_NOERROR;
}

/* ---------- phonemes ---------- */
static int sym_find(const voice_t *v, const char *t, size_t n)
{
    for (int i = 0; i < v->npho; i++)
        if (strlen(v->pho[i].sym) == n && !strncmp(v->pho[i].sym, t, n)) return i;
    return -1;
}

/* Engine transcription ("h @ l oU1") -> espeak phoneme input ("[[h|@|l|'oU]]") in out;
 * returns the number of tokens that are not symbols (+ one stress digit) of the language. */
int pho_check(const voice_t *v, const char *tr, char *out, size_t size)
{
    int bad = 0; size_t o = 0;
    if (out && size > 2) o = snprintf(out, size, "[[");
    while (*tr) {
        size_t n = strcspn(tr, " \t");
        if (n) {
            int i = sym_find(v, tr, n); char st = 0;
            if (i < 0 && n > 1 && (tr[n - 1] == '1' || tr[n - 1] == '2') && (i = sym_find(v, tr, n - 1)) >= 0)
                st = tr[n - 1] == '1' ? '\'' : ',';
            if (i < 0) bad++;
            else if (out && o + strlen(v->pho[i].sym) + 4 < size)
                o += snprintf(out + o, size - o, "%s%s%s", o > 2 ? "|" : "", st ? (st == '\'' ? "'" : ",") : "", v->pho[i].sym);
        }
        tr += n; tr += strspn(tr, " \t");
    }
    if (out && o + 3 <= size) strcpy(out + o, "]]");
    return bad;
}

int BabTtsPhoGetInfo(const char *voice, uint32_t index, int32_t *id, char *sym, uint32_t ssize,
                     uint16_t *ipa, char *ex, uint32_t esize)
{
    const voice_t *v = find_voice(voice);
    if (!v) return E_NOTVALID;
    if (index >= (uint32_t)v->npho) return W_NOMOREDATA;
    const pho_t *p = &v->pho[index];
    if (id) *id = (int32_t)index;
    if (ipa) *ipa = p->ipa;
    if (sym) put(sym, ssize, p->sym);
    if (ex) put(ex, esize, p->ex);
    return E_NOERROR;
}

/* SAPI viseme of an IPA character, by class */
static int viseme(uint16_t ipa)
{
    static const char *cls[22] = { "", "æəʌɐᵻɚ", "ɑa", "ɔ", "ɛʊeœø", "ɜ", "jiɪy", "wu", "o", "", "", "",
        "hʔ", "ɹʁr", "lɫ", "sz", "ʃʒʧʤ", "ðθ", "fv", "dtnɾɲ", "kgɡŋ", "pbm" };
    for (int i = 1; i < 22; i++)
        for (const unsigned char *s = (const unsigned char *)cls[i]; *s; ) {
            uint32_t c; s += u8dec(s, &c);
            if (c == ipa) return i;
        }
    return 0;
}

static const pho_t *inst_pho(inst_t *in, uint32_t ph)
{
    if (!in || in->voice < 0 || ph >= (uint32_t)g_v[in->voice].npho) return NULL;
    return &g_v[in->voice].pho[ph];
}

int BabTtsPhoGetViseme(inst_t *in, uint32_t ph, uint32_t *vis)
{
    const pho_t *p = inst_pho(in, ph);
    if (!p || !vis) return E_NOTVALID;
    *vis = viseme(p->ipa);
    return E_NOERROR;
}

int BabTtsPhoGetDuration(inst_t *in, uint32_t ph, uint32_t *dur)   /* units of 1/11025 s */
{
    const pho_t *p = inst_pho(in, ph);
    if (!p || !dur) return E_NOTVALID;
    int vis = viseme(p->ipa), vowel = vis >= 1 && vis <= 11 && p->ipa != 'w' && p->ipa != 'j';
    *dur = (vowel ? (p->sym[1] && !strchr(":~#-", p->sym[1]) ? 160 : 110) : 70) * 11025 / 1000;  /* diphthongs longer */
    return E_NOERROR;
}

int BabTtsPhoGetMouth(inst_t *in, uint32_t ph, uint8_t *m)   /* BABTTSMOUTH: 8 bytes */
{
    static const uint8_t h[22] = { 0, 150, 220, 180, 140, 130, 70, 60, 120, 0, 0, 0, 100, 80, 90, 40, 50, 60, 30, 60, 80, 0 };
    static const uint8_t w[22] = { 127, 160, 170, 100, 170, 140, 200, 40, 70, 0, 0, 0, 127, 100, 140, 180, 90, 150, 150, 150, 140, 127 };
    const pho_t *p = inst_pho(in, ph);
    if (!p || !m) return E_NOTVALID;
    int v = viseme(p->ipa);
    m[0] = h[v]; m[1] = w[v]; m[2] = 127; m[3] = h[v];
    m[4] = (v == 18 || v == 15 || v == 17) ? 200 : 60;            /* upper teeth */
    m[5] = (v == 15 || v == 16) ? 150 : 30;                        /* lower teeth */
    m[6] = (v == 14 || v == 17 || v == 19) ? 200 : 0;              /* tongue */
    m[7] = (v == 21 || v == 7) ? 180 : 0;                          /* lip tension */
    return E_NOERROR;
}

/* espeak mnemonic -> table symbol (by symbol or alias), NULL when the language has none */
static const pho_t *from_espeak(const voice_t *v, const char *t)
{
    for (int i = 0; i < v->npho; i++) {
        if (!strcmp(v->pho[i].sym, t)) return &v->pho[i];
        char a[64], *s, *sp; snprintf(a, sizeof a, "%s", v->pho[i].alias);
        for (s = strtok_r(a, " ", &sp); s; s = strtok_r(NULL, " ", &sp)) if (!strcmp(s, t)) return &v->pho[i];
    }
    return NULL;
}

static void set_voice(const voice_t *v, inst_t *in)   /* under g_es */
{
    if (espeak_SetVoiceByName(v->espeak) != EE_OK) {
        espeak_VOICE sel; memset(&sel, 0, sizeof sel);
        sel.languages = v->espeak; sel.gender = v->gender;
        espeak_SetVoiceByProperties(&sel);
    }
    if (!in) return;
    int rate = 175 * (int)in->set[P_SPEED] / 100, pitch = 50 * (int)in->set[P_PITCH] / 100;
    int vol = in->set[P_VOLUME] > 200 ? 200 : (int)in->set[P_VOLUME];
    espeak_SetParameter(espeakRATE, rate < 80 ? 80 : rate > 450 ? 450 : rate, 0);
    espeak_SetParameter(espeakPITCH, pitch > 100 ? 100 : pitch, 0);
    espeak_SetParameter(espeakVOLUME, vol, 0);
}

int BabTtsPhonetizeWordInExtSampaSet(inst_t *in, const char *word, char *buf, uint32_t size,
                                     uint32_t *index, int32_t flags)
{
    (void)flags;
    if (!in || in->voice < 0 || !word || !buf) return E_NOTVALID;
    const voice_t *v = &g_v[in->voice];
    size_t cap = 64 + strlen(word) * 16, o = 0;
    char *out = calloc(1, cap);
    uint32_t n16 = 0, c;
    pthread_mutex_lock(&g_es);
    set_voice(v, NULL);
    const void *p = word;
    while (p && *(const char *)p) {
        const char *r = espeak_TextToPhonemes(&p, espeakCHARS_UTF8, ' ' << 8);
        char *t = strdup(r ? r : ""), *tok, *sp;
        for (tok = strtok_r(t, " ", &sp); tok; tok = strtok_r(NULL, " ", &sp)) {
            char stress = 0;
            while (*tok == '\'' || *tok == ',' || *tok == '%' || *tok == '=')
                { if (*tok == '\'') stress = '1'; else if (*tok == ',' && !stress) stress = '2'; tok++; }
            if (!*tok || *tok == '_' || *tok == '(' || *tok == ';' || *tok == '|') continue;
            const pho_t *ph = from_espeak(v, tok);
            const char *s = ph ? ph->sym : tok;
            if (o + strlen(s) + 4 < cap) o += sprintf(out + o, "%s%s%s", o ? " " : "", s, stress ? (char[2]){ stress, 0 } : "");
        }
        free(t);
    }
    pthread_mutex_unlock(&g_es);
    for (const unsigned char *s = (const unsigned char *)word; *s; n16 += c >= 0x10000 ? 2 : 1) s += u8dec(s, &c);
    if (index) *index = n16;
    int r = put(buf, size, out);
    free(out);
    return r;
}

/* ---------- text preparation: tags, dictionaries, position map ---------- */
typedef struct { int type; uint32_t smp, w; int32_t l; } ev_t;
struct job {
    char *s; size_t n, cap;                   /* text given to espeak-ng (UTF-8) */
    uint32_t *ms, *me; uint8_t *sp; size_t nc, ccap;   /* per espeak character: span in caller's text */
    uint32_t len16;                           /* caller's text length in UTF-16 units */
    int16_t *pcm; size_t npcm, pcap;
    ev_t *ev; size_t nev, evcap;
    volatile int *stop;
};

static void jput(job_t *j, const char *s, size_t len, uint32_t os, uint32_t oe)
{
    if (j->n + len + 1 > j->cap) j->s = realloc(j->s, (j->cap = (j->n + len + 1) * 2));
    memcpy(j->s + j->n, s, len); j->n += len; j->s[j->n] = 0;
    for (size_t i = 0; i < len; i++) {
        if (((unsigned char)s[i] & 0xC0) == 0x80) continue;
        if (j->nc == j->ccap) {
            j->ccap = j->ccap ? j->ccap * 2 : 256;
            j->ms = realloc(j->ms, j->ccap * 4); j->me = realloc(j->me, j->ccap * 4); j->sp = realloc(j->sp, j->ccap);
        }
        j->ms[j->nc] = os; j->me[j->nc] = oe; j->sp[j->nc++] = (s[i] == ' ' || s[i] == '\n' || s[i] == '\t' || s[i] == '\r');
    }
}

static void jput_pho(job_t *j, const voice_t *v, const char *tr, uint32_t os, uint32_t oe)
{
    char ph[4096];
    pho_check(v, tr, ph, sizeof ph);
    jput(j, " ", 1, os, oe); jput(j, ph, strlen(ph), os, oe); jput(j, " ", 1, os, oe);
}

static int wordch(uint32_t c)
{
    return (c < 0x80 && ((c | 32) - 'a' < 26 || c - '0' < 10)) ||
           (c >= 0xC0 && c != 0xD7 && c != 0xF7 && !(c >= 0x2000 && c < 0x2070) && c != 0x3000);
}

static job_t *prep(inst_t *in, const char *text)
{
    const voice_t *v = &g_v[in->voice];
    job_t *j = calloc(1, sizeof *j);
    const unsigned char *t = (const unsigned char *)text;
    size_t i = 0; uint32_t u = 0, c, c2;
    jput(j, "", 0, 0, 0);
    while (t[i]) {
        int k = u8dec(t + i, &c);
        if (c == '\\') {                                   /* \tag\ : \Prn=...\ is spoken, others skipped */
            const char *e = strchr((const char *)t + i + 1, '\\');
            if (e && isalpha(t[i + 1]) && !memchr(t + i, '\n', e - (const char *)t - i)) {
                size_t end = e - (const char *)t + 1; uint32_t u2 = u;
                for (size_t q = i; q < end; q += u8dec(t + q, &c2)) u2 += c2 >= 0x10000 ? 2 : 1;
                if (!strncasecmp((const char *)t + i + 1, "prn=", 4)) {
                    char *tr = strndup((const char *)t + i + 5, end - i - 6);
                    jput_pho(j, v, tr[0] == '#' ? tr + 1 : tr, u, u2);
                    free(tr);
                } else jput(j, " ", 1, u, u2);
                i = end; u = u2; continue;
            }
        }
        if (wordch(c)) {                                   /* a word: dictionaries, letter mode */
            size_t e = i; uint32_t ue = u;
            while (t[e]) {
                int kk = u8dec(t + e, &c2);
                if (!wordch(c2)) {                         /* apostrophe inside a word */
                    uint32_t c3; if (!((c2 == '\'' || c2 == 0x2019) && t[e + kk] && wordch((u8dec(t + e + kk, &c3), c3)))) break;
                }
                e += kk; ue += c2 >= 0x10000 ? 2 : 1;
            }
            char *w = strndup((const char *)t + i, e - i);
            const entry_t *d = dict_lookup(in, w);
            if (d && d->trans[0] == '#') jput_pho(j, v, d->trans + 1, u, ue);
            else if (d) jput(j, d->trans, strlen(d->trans), u, ue);
            else for (size_t q = i, uq = u; q < e; ) {
                int kk = u8dec(t + q, &c2); uint32_t w16 = c2 >= 0x10000 ? 2 : 1;
                jput(j, (const char *)t + q, kk, uq, uq + w16);
                if (in->set[P_READINGMODE] == READ_LETTER) jput(j, " ", 1, uq, uq + w16);
                q += kk; uq += w16;
            }
            free(w);
            i = e; u = ue; continue;
        }
        uint32_t w16 = c >= 0x10000 ? 2 : 1;
        jput(j, (const char *)t + i, k, u, u + w16);
        if (in->set[P_READINGMODE] == READ_WORD && (c == ' ' || c == '\n')) jput(j, ",", 1, u, u + w16);
        i += k; u += w16;
    }
    j->len16 = u;
    jput(j, " ", 1, u, u);                                /* sentinel for positions at the end */
    return j;
}

static void job_free(job_t *j)
{
    if (!j) return;
    free(j->s); free(j->ms); free(j->me); free(j->sp); free(j->pcm); free(j->ev); free(j);
}

/* ---------- synthesis ---------- */
static job_t *g_job;                     /* the job being synthesised (under g_es) */
typedef struct { int type, pos, len; uint32_t smp; } raw_t;
static raw_t *g_raw; static size_t g_nraw, g_rawcap;

static int es_cb(short *wav, int n, espeak_EVENT *e)
{
    job_t *j = g_job;
    if (wav && n > 0) {
        if (j->npcm + n > j->pcap) j->pcm = realloc(j->pcm, (j->pcap = (j->npcm + n) * 2) * 2);
        memcpy(j->pcm + j->npcm, wav, n * 2); j->npcm += n;
    }
    for (; e && e->type != espeakEVENT_LIST_TERMINATED; e++)
        if (e->type == espeakEVENT_WORD || e->type == espeakEVENT_SENTENCE) {
            if (g_nraw == g_rawcap) g_raw = realloc(g_raw, (g_rawcap = g_rawcap ? g_rawcap * 2 : 64) * sizeof(raw_t));
            g_raw[g_nraw++] = (raw_t){ e->type, e->text_position, e->length,
                                       (uint32_t)((int64_t)e->audio_position * g_rate / 1000) };
        }
    return j->stop && *j->stop;
}

static void add_ev(job_t *j, int type, uint32_t smp, uint32_t w, int32_t l)
{
    if (j->nev && j->ev[j->nev - 1].type == type && j->ev[j->nev - 1].w == w && j->ev[j->nev - 1].l == l) return;
    if (j->nev == j->evcap) j->ev = realloc(j->ev, (j->evcap = j->evcap ? j->evcap * 2 : 64) * sizeof(ev_t));
    j->ev[j->nev++] = (ev_t){ type, smp, w, l };
}

static int synth(inst_t *in, job_t *j)
{
    size_t last = j->nc - 1;
    pthread_mutex_lock(&g_es);
    set_voice(&g_v[in->voice], in);
    espeak_SetSynthCallback(es_cb);
    g_job = j; g_nraw = 0;
    int r = espeak_Synth(j->s, j->n + 1, 0, POS_CHARACTER, 0, espeakCHARS_UTF8 | espeakPHONEMES, NULL, NULL);
    espeak_Synchronize();
    for (size_t k = 0; k < g_nraw; k++) {           /* espeak character positions -> caller's text */
        raw_t *e = &g_raw[k];
        size_t a = e->pos > 0 ? (size_t)e->pos - 1 : 0, b;
        if (a > last) a = last;
        if (e->type == espeakEVENT_WORD) {                 /* skip empty or blank words */
            if (e->len <= 0) continue;
            b = a + e->len - 1 < last ? a + e->len - 1 : last;
            while (a < b && j->sp[a]) a++;
            while (b > a && j->sp[b]) b--;
            if (!j->sp[a] && j->me[b] > j->ms[a]) add_ev(j, EV_WORD, e->smp, j->ms[a], j->me[b] - j->ms[a]);
        } else {
            size_t k2 = k + 1;
            while (k2 < g_nraw && g_raw[k2].type != espeakEVENT_SENTENCE) k2++;
            b = k2 < g_nraw && g_raw[k2].pos > 1 ? (size_t)g_raw[k2].pos - 2 : last;
            if (b > last) b = last;
            while (b > a && j->sp[b]) b--;
            add_ev(j, EV_SENTENCE, e->smp, j->ms[a], j->me[b] > j->ms[a] ? j->me[b] - j->ms[a] : 0);
        }
    }
    pthread_mutex_unlock(&g_es);
    return r == EE_OK ? E_NOERROR : E_SPEAKERROR;
}

static char *get_text(inst_t *in, const char *text, int32_t flags)   /* BABTTS_FILE: text is a path */
{
    if (!(flags & FLAG_FILE)) return strdup(text);
    char p[2048]; snprintf(p, sizeof p, "%s", text); fixpath(p);
    char *b = read_file(p, NULL), *u; int lossy;
    if (!b) return NULL;
    u = cpconv(b, 0, 0, &lossy);                      /* not UTF-8: the voice code page */
    if (lossy) { free(u); u = cpconv(b, g_v[in->voice].cp, 0, NULL); }
    free(b);
    return u;
}

static FILE *wav_open(const char *fn)
{
    FILE *f = fopen(fn, "wb");
    static const char z[44];
    if (f) fwrite(z, 1, 44, f);
    return f;
}

static int wav_close(FILE *f, size_t n)
{
    uint32_t data = (uint32_t)n * 2, h[11] = { 0x46464952, 36 + data, 0x45564157, 0x20746d66, 16,
        1 | 1 << 16, (uint32_t)g_rate, (uint32_t)g_rate * 2, 2 | 16 << 16, 0x61746164, data };
    fseek(f, 0, SEEK_SET);
    fwrite(h, 4, 11, f);                       /* little-endian host */
    return fclose(f);
}

int BabTtsWrite(inst_t *in, const char *text, const char *file, int32_t flags)
{
    if (!in || in->voice < 0 || !text || !file || !*file) return E_NOTVALID;
    char *txt = get_text(in, text, flags), fn[2048];
    if (!txt) return E_FILEOPEN;
    job_t *j = prep(in, txt);
    free(txt);
    int r = synth(in, j);
    snprintf(fn, sizeof fn, "%s", file); fixpath(fn);
    FILE *f = (flags & FILE_RAW) ? fopen(fn, "wb") : wav_open(fn);
    if (!f) r = E_FILEOPEN;
    else {
        if (fwrite(j->pcm, 2, j->npcm, f) != j->npcm) r = E_FILEWRITE;
        if (((flags & FILE_RAW) ? fclose(f) : wav_close(f, j->npcm)) && r >= 0) r = E_FILEWRITE;
    }
    job_free(j);
    return r;
}

/* ---------- Speak: a thread synthesises then plays through the audio-device stand-in ---------- */
static void emit(inst_t *in, uint32_t msg, uint32_t w, int32_t l)
{
    if (!in->cb || !(in->set[P_MSGMASK] & msg) || (msg != EV_TEXTEND && in->stop)) return;
    pthread_mutex_lock(&in->mx); in->in_cb++; pthread_cond_broadcast(&in->cv); pthread_mutex_unlock(&in->mx);
    in->cb(in->cookie, msg, w, l);
    pthread_mutex_lock(&in->mx); in->in_cb--; pthread_mutex_unlock(&in->mx);
}

static void *speaker(void *arg)
{
    inst_t *in = arg; job_t *j = in->job;
    j->stop = &in->stop;
    emit(in, EV_TEXTBEGIN, 0, (int32_t)j->len16);
    synth(in, j);
    const char *af = getenv("ACATTS_AUDIO_FILE");
    FILE *f = af && *af ? wav_open(af) : NULL;
    size_t pos = 0, ei = 0, chunk = g_rate / 50, played = 0;
    for (;;) {
        pthread_mutex_lock(&in->mx);
        while (in->paused && !in->stop) pthread_cond_wait(&in->cv, &in->mx);
        int stop = in->stop;
        pthread_mutex_unlock(&in->mx);
        if (stop) break;
        while (ei < j->nev && j->ev[ei].smp <= pos) { ev_t *e = &j->ev[ei++]; emit(in, e->type, e->w, e->l); }
        if (pos >= j->npcm) break;
        size_t k = j->npcm - pos < chunk ? j->npcm - pos : chunk;
        if (f) { fwrite(j->pcm + pos, 2, k, f); played += k; }
        struct timespec ts = { 0, (long)(k * 1000000000ULL / g_rate) };
        nanosleep(&ts, NULL);
        pos += k;
    }
    if (f) wav_close(f, played);
    pthread_mutex_lock(&in->mx);
    in->job = NULL; in->playing = 0;
    pthread_cond_broadcast(&in->cv);
    pthread_mutex_unlock(&in->mx);
    emit(in, EV_TEXTEND, 0, 0);         /* after playing ends: a Reset never waits on this callback */
    job_free(j);
    pthread_mutex_lock(&in->mx);
    int last = --in->threads == 0 && in->released;
    pthread_mutex_unlock(&in->mx);
    if (last) free_inst(in);
    return NULL;
}

int BabTtsSpeak(inst_t *in, const char *text, int32_t flags)
{
    if (!in || in->voice < 0 || !text) return E_NOTVALID;
    pthread_mutex_lock(&in->mx);
    int busy = in->playing;
    pthread_mutex_unlock(&in->mx);
    if (busy) return E_ISPLAYING;
    char *txt = get_text(in, text, flags);
    if (!txt) return E_FILEOPEN;
    in->job = prep(in, txt);
    free(txt);
    pthread_t thr;
    pthread_mutex_lock(&in->mx);
    in->playing = 1; in->paused = 0; in->stop = 0; in->threads++;
    pthread_mutex_unlock(&in->mx);
    if (pthread_create(&thr, NULL, speaker, in)) {
        job_free(in->job); in->job = NULL; in->playing = 0; in->threads--;
        return E_THREAD;
    }
    pthread_detach(thr);
    return E_NOERROR;
}

int BabTtsReset(inst_t *in)
{
    if (!in) return E_NOTVALID;
    pthread_mutex_lock(&in->mx);
    if (in->playing) {
        in->stop = 1; in->paused = 0;
        pthread_cond_broadcast(&in->cv);
        while (in->playing && !in->in_cb)   /* not while a callback runs: it may be waiting for this caller */
            pthread_cond_wait(&in->cv, &in->mx);
    }
    pthread_mutex_unlock(&in->mx);
    in->rbn = in->rbpos = 0;
    return E_NOERROR;
}

int BabTtsPause(inst_t *in)
{
    if (!in) return E_NOTVALID;
    pthread_mutex_lock(&in->mx);
    int r = in->playing ? (in->paused = 1, E_NOERROR) : W_NOTPROCESSED;
    pthread_mutex_unlock(&in->mx);
    return r;
}

int BabTtsResume(inst_t *in)
{
    if (!in) return E_NOTVALID;
    pthread_mutex_lock(&in->mx);
    int r = in->paused ? E_NOERROR : W_NOTPROCESSED;
    in->paused = 0;
    pthread_cond_broadcast(&in->cv);
    pthread_mutex_unlock(&in->mx);
    return r;
}

/* ---------- InsertText / ReadBuffer: synthesis into a buffer the caller reads ---------- */
int BabTtsInsertText(inst_t *in, const char *text, int32_t flags)
{
    if (!in || in->voice < 0 || !text) return E_NOTVALID;
    char *txt = get_text(in, text, flags);
    if (!txt) return E_FILEOPEN;
    job_t *j = prep(in, txt);
    free(txt);
    int r = synth(in, j);
    if (in->rbpos) { memmove(in->rb, in->rb + in->rbpos, (in->rbn - in->rbpos) * 2); in->rbn -= in->rbpos; in->rbpos = 0; }
    in->rb = realloc(in->rb, (in->rbn + j->npcm + 1) * 2);
    memcpy(in->rb + in->rbn, j->pcm, j->npcm * 2); in->rbn += j->npcm;
    job_free(j);
    return r;
}

int BabTtsReadBuffer(inst_t *in, int16_t *samples, uint32_t wanted, uint32_t *got)
{
    if (!in || !got || (!samples && wanted)) return E_NOTVALID;
    size_t left = in->rbn - in->rbpos, n = left < wanted ? left : wanted;
    if (n) memcpy(samples, in->rb + in->rbpos, n * 2);
    in->rbpos += n; *got = (uint32_t)n;
    return left ? E_NOERROR : W_NOMOREDATA;
}

int BabTtsDialog(inst_t *in, int32_t dlg) { (void)in; (void)dlg; return E_NOTIMPL; }
