/* Stand-in for the AcaTts TTS engine, built on espeak-ng: user dictionaries.
 *
 * Dictionary file (UTF-8 text): an optional first line
 *   #ACATTSDIC<TAB>lang=ENU<TAB>created=<time_t><TAB>modified=<time_t><TAB>rev=<n><TAB>pw=<hash><TAB>name=<diconame><TAB>desc=<text>
 * then one entry a line: word<TAB>transcription<TAB>word-type-number. A transcription that starts
 * with '#' is phonetic (engine symbols separated by spaces, e.g. "#h @ l oU1"), else a respelling.
 *
 * DICTMAN format (import/export; UTF-8 with BABTTSDICT_TEXTFORMAT_DICTMANUTF8, the voice code
 * page with _DICTMAN): one entry a line, word<SEP>transcription<SEP>nature, SEP = TAB, or ';'
 * with _SEMICOLON, or ',' with _COMA. The transcription is written as in the dictionary ('#' =
 * phonetic); with _LEADING_TRANS_SHARP it is the other way round: a leading '#' marks a
 * respelling and no '#' a phonetic transcription. nature = a word-type name of BabTtsWordType
 * ("Noun", "Verb", ... "Unknown", any case) or a number. Blank lines are skipped.
 */
#define _GNU_SOURCE
#include "acatts.h"
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <unistd.h>

enum { IMP_EMPTYWORD = 1, IMP_EMPTYNATURE, IMP_EMPTYTRANS, IMP_BADLINE, IMP_INVALIDNATURE, IMP_DUPLICATE,
       IMP_OVERWRITE, IMP_INVALIDPHONEME, IMP_INVALIDNATURENAME, IMP_PROGRESS, IMP_OVERWRITEINFO };
#define TYPE_NONENG 0x00010000
#define F_FILE 0x2
#define F_COMA 0x800
#define F_SEMICOLON 0x1000
#define F_DICTMAN 0x2000
#define F_SHARP 0x4000
#define F_DICTMANUTF8 0x10000
#define F_CHECKONLY 0x20000

static const char *natures[] = { "Unknown", "Noun", "Verb", "Adverb", "Adjective", "Propernoun", "Pronoun",
    "Conjunction", "Cardinal", "Ordinal", "Determiner", "Qualifier", "Punctuation", "Contraction",
    "Interjection", "Abbreviation", "Preposition" };          /* i > 0: type 1 << (i - 1) */

typedef struct {
    uint16_t Filename[260], Language[8], Version[16];
    uint32_t dwNumEntries, dwRevision; int32_t tCreated, tModified, dwProperties;
    uint16_t Description[128], Diconame[260];
} BABTTSDICTINFO;

/* ---------- one dictionary ---------- */
dict_t *dict_get(inst_t *in, uint32_t h)
{
    for (int i = 0; in && i < in->nd; i++) if (in->d[i]->id == h) return in->d[i];
    return NULL;
}

void dict_free(dict_t *d)
{
    for (int i = 0; i < d->n; i++) { free(d->e[i].word); free(d->e[i].trans); }
    free(d->e); free(d);
}

static int dict_find(const dict_t *d, const char *w, int *pos)   /* binary search */
{
    int lo = 0, hi = d->n;
    while (lo < hi) {
        int m = (lo + hi) / 2, c = strcmp(d->e[m].word, w);
        if (!c) { *pos = m; return 1; }
        if (c < 0) lo = m + 1; else hi = m;
    }
    *pos = lo;
    return 0;
}

static void touch(dict_t *d) { d->dirty = 1; d->rev++; d->modified = time(NULL); }

static void dict_set(dict_t *d, const char *w, const char *t, int type)
{
    int p;
    if (dict_find(d, w, &p)) { free(d->e[p].trans); d->e[p].trans = strdup(t); d->e[p].type = type; touch(d); return; }
    if (d->n == d->cap) d->e = realloc(d->e, (d->cap = d->cap ? d->cap * 2 : 64) * sizeof(entry_t));
    memmove(d->e + p + 1, d->e + p, (d->n - p) * sizeof(entry_t));
    d->e[p] = (entry_t){ strdup(w), strdup(t), type };
    d->n++;
    touch(d);
}

static int ecmp(const void *a, const void *b) { return strcmp(((const entry_t *)a)->word, ((const entry_t *)b)->word); }

static void hash(const char *s, char out[24])             /* FNV-1a 64, hex */
{
    uint64_t h = 1469598103934665603ULL;
    for (; *s; s++) h = (h ^ (unsigned char)*s) * 1099511628211ULL;
    snprintf(out, 24, "%016llx", (unsigned long long)h);
}

static int dict_read(dict_t *d)
{
    char *b = read_file(d->file, NULL), *line, *sp;
    if (!b) return E_DICT_READ;
    for (line = strtok_r(b, "\n", &sp); line; line = strtok_r(NULL, "\n", &sp)) {
        line[strcspn(line, "\r")] = 0;
        if (!strncmp(line, "#ACATTSDIC", 10)) {
            char *f, *s2;
            for (f = strtok_r(line + 10, "\t", &s2); f; f = strtok_r(NULL, "\t", &s2)) {
                char *v = strchr(f, '=');
                if (!v) continue;
                *v++ = 0;
                if (!strcmp(f, "lang")) snprintf(d->lang, sizeof d->lang, "%s", v);
                else if (!strcmp(f, "created")) d->created = atoll(v);
                else if (!strcmp(f, "modified")) d->modified = atoll(v);
                else if (!strcmp(f, "rev")) d->rev = (uint32_t)atol(v);
                else if (!strcmp(f, "pw")) snprintf(d->pw, sizeof d->pw, "%s", v);
                else if (!strcmp(f, "name")) snprintf(d->name, sizeof d->name, "%s", v);
                else if (!strcmp(f, "desc")) snprintf(d->desc, sizeof d->desc, "%s", v);
            }
            continue;
        }
        char *w = line, *t = strchr(w, '\t'), *ty;
        if (!t || t == w) continue;
        *t++ = 0;
        if ((ty = strchr(t, '\t'))) *ty++ = 0;
        if (!*t) continue;
        if (d->n == d->cap) d->e = realloc(d->e, (d->cap = d->cap ? d->cap * 2 : 64) * sizeof(entry_t));
        d->e[d->n++] = (entry_t){ strdup(w), strdup(t), ty ? (int)strtol(ty, NULL, 0) : 0 };
    }
    free(b);
    qsort(d->e, d->n, sizeof(entry_t), ecmp);          /* sort, keep the last of equal words */
    int k = 0;
    for (int i = 0; i < d->n; i++) {
        if (k && !strcmp(d->e[k - 1].word, d->e[i].word)) { free(d->e[k - 1].word); free(d->e[k - 1].trans); k--; }
        d->e[k++] = d->e[i];
    }
    d->n = k;
    return E_NOERROR;
}

static int dict_write(dict_t *d, const char *path)
{
    FILE *f = fopen(path, "w");
    if (!f) return E_DICT_WRITE;
    fprintf(f, "#ACATTSDIC\tlang=%s\tcreated=%lld\tmodified=%lld\trev=%u\tpw=%s\tname=%s\tdesc=%s\n", d->lang,
            (long long)d->created, (long long)d->modified, d->rev, d->pw, d->name, d->desc);
    for (int i = 0; i < d->n; i++) fprintf(f, "%s\t%s\t%d\n", d->e[i].word, d->e[i].trans, d->e[i].type);
    return fclose(f) ? E_DICT_WRITE : E_NOERROR;
}

static const voice_t *dict_voice(inst_t *in, const dict_t *d)   /* voice whose phonemes apply */
{
    const voice_t *v = d->lang[0] ? voice_by_lang(d->lang) : NULL;
    return v ? v : in->voice >= 0 ? &g_v[in->voice] : NULL;
}

static int inst_cp(inst_t *in) { return in->voice >= 0 ? g_v[in->voice].cp : 1252; }

/* word lookup for speaking: enabled dictionaries of the voice's language, exact then lower case */
const entry_t *dict_lookup(inst_t *in, const char *word)
{
    char *low = strdup(word);
    for (unsigned char *s = (unsigned char *)low; *s; s++) {
        if (*s >= 'A' && *s <= 'Z') *s += 32;
        else if (*s == 0xC3 && s[1] >= 0x80 && s[1] <= 0x9E && s[1] != 0x97) s[1] += 32, s++;   /* Latin-1 */
    }
    const entry_t *r = NULL;
    for (int i = 0; i < in->nd && !r; i++) {
        dict_t *d = in->d[i]; int p;
        if (!d->enabled || (d->lang[0] && in->voice >= 0 && strcasecmp(d->lang, g_v[in->voice].lang))) continue;
        if (dict_find(d, word, &p) || dict_find(d, low, &p)) r = &d->e[p];
    }
    free(low);
    return r;
}

/* ---------- load, save, list ---------- */
int BabTtsDictGetNumLoaded(inst_t *in) { return in ? in->nd : 0; }
int BabTtsDictGetMax(inst_t *in) { (void)in; return MAXDICT; }

int BabTtsDictGetHandle(inst_t *in, uint32_t index, uint32_t *h)
{
    if (!in || !h || index < 1 || index > (uint32_t)in->nd) return E_NODICT;
    *h = in->d[index - 1]->id;
    return E_NOERROR;
}

int BabTtsDictLoad(inst_t *in, const char *file, uint32_t *h)
{
    if (!in || !file || !*file || !h) return E_NOTVALID;
    char path[1024] = "";
    if (file[0] != '/' && file[0] != '\\' && getcwd(path, 512)) strcat(path, "/");
    strncat(path, file, sizeof path - strlen(path) - 1);
    fixpath(path);
    for (int i = 0; i < in->nd; i++)
        if (!strcmp(in->d[i]->file, path)) {            /* already loaded: becomes the last one */
            dict_t *d = in->d[i];
            memmove(in->d + i, in->d + i + 1, (in->nd - i - 1) * sizeof(dict_t *));
            in->d[in->nd - 1] = d; *h = d->id;
            return E_NOERROR;
        }
    if (in->nd == MAXDICT) return E_DICT_OPEN;
    dict_t *d = calloc(1, sizeof *d);
    snprintf(d->file, sizeof d->file, "%s", path);
    d->enabled = 1;
    if (access(path, F_OK) == 0) {
        int r = dict_read(d);
        if (r < 0) { dict_free(d); return r; }
    } else d->created = d->modified = time(NULL);
    if (!d->name[0]) {                                  /* name = file name without extension */
        const char *b = strrchr(path, '/'); b = b ? b + 1 : path;
        snprintf(d->name, sizeof d->name, "%.*s", (int)strcspn(b, "."), b);
    }
    if (!d->lang[0]) {                                  /* language of <NlpEngine>.dic, else the open voice */
        for (int i = 0; i < g_nv && !d->lang[0]; i++)
            if (!strcasecmp(g_v[i].nlp, d->name)) snprintf(d->lang, sizeof d->lang, "%s", g_v[i].lang);
        if (!d->lang[0] && in->voice >= 0) snprintf(d->lang, sizeof d->lang, "%s", g_v[in->voice].lang);
    }
    d->id = in->next_id++;
    in->d[in->nd++] = d;
    *h = d->id;
    return E_NOERROR;
}

int BabTtsDictUnload(inst_t *in, uint32_t h)
{
    for (int i = 0; in && i < in->nd; i++)
        if (in->d[i]->id == h) {
            dict_free(in->d[i]);
            memmove(in->d + i, in->d + i + 1, (--in->nd - i) * sizeof(dict_t *));
            return E_NOERROR;
        }
    return E_NODICT;
}

int BabTtsDictUnloadAll(inst_t *in)
{
    if (!in) return E_NOTVALID;
    while (in->nd) dict_free(in->d[--in->nd]);
    return E_NOERROR;
}

int BabTtsDictSave(inst_t *in, uint32_t h, const char *file)
{
    dict_t *d = dict_get(in, h);
    if (!d) return E_NODICT;
    char path[1024];
    snprintf(path, sizeof path, "%s", file && *file ? file : d->file);
    fixpath(path);
    int r = dict_write(d, path);
    if (r < 0) return r;
    snprintf(d->file, sizeof d->file, "%s", path);      /* save as: the new name is its name */
    d->dirty = 0;
    return E_NOERROR;
}

int BabTtsDictSaveAll(inst_t *in)
{
    int r = E_NOERROR;
    for (int i = 0; in && i < in->nd; i++) if (BabTtsDictSave(in, in->d[i]->id, NULL) < 0) r = E_DICT_WRITE;
    return r;
}

/* default list: <user dir>/deflist.txt, else <user dir>/<NlpEngine>.dic of every language */
static void deflist(char *out, size_t n)
{
    char fn[1100], *b;
    snprintf(fn, sizeof fn, "%sdeflist.txt", user_dir());
    if ((b = read_file(fn, NULL))) { b[strcspn(b, "\r\n")] = 0; snprintf(out, n, "%s", b); free(b); return; }
    out[0] = 0;
    ensure_init();
    for (int i = 0; i < g_nv; i++) {
        int seen = 0;
        for (int k = 0; k < i; k++) seen |= !strcmp(g_v[k].nlp, g_v[i].nlp);
        if (!seen) snprintf(out + strlen(out), n - strlen(out), "%s%s%s.dic", out[0] ? ";" : "", user_dir(), g_v[i].nlp);
    }
}

int BabTtsDictGetDefList(char *buf, uint32_t size)
{
    char l[8192];
    deflist(l, sizeof l);
    return put(buf, size, l);
}

int BabTtsDictSetDefList(const char *list)
{
    char fn[1100];
    snprintf(fn, sizeof fn, "%sdeflist.txt", user_dir());
    if (!list) return unlink(fn) && access(fn, F_OK) == 0 ? E_FILEWRITE : E_NOERROR;   /* back to default */
    FILE *f = fopen(fn, "w");
    if (!f) return E_FILEWRITE;
    fprintf(f, "%s\n", list);
    return fclose(f) ? E_FILEWRITE : E_NOERROR;
}

int load_deflist(inst_t *in)     /* at BabTtsCreate: load each, create missing files */
{
    char l[8192], *s, *sp; uint32_t h;
    deflist(l, sizeof l);
    for (s = strtok_r(l, ";", &sp); s; s = strtok_r(NULL, ";", &sp)) {
        while (*s == ' ') s++;
        if (!*s) continue;
        int existed = access(s, F_OK) == 0;
        if (BabTtsDictLoad(in, s, &h) == E_NOERROR && !existed) BabTtsDictSave(in, h, NULL);
    }
    return E_NOERROR;
}

/* ---------- words ---------- */
static int set_word(inst_t *in, uint32_t h, const char *w, const char *t, int type)
{
    dict_t *d = dict_get(in, h);
    if (!d) return E_NODICT;
    if (type == TYPE_NONENG) {                          /* probe, adds nothing */
        if (!w || !*w) return inst_cp(in) == 65001 ? W_NOTPROCESSED : E_NOERROR; /* UTF-8 voice input */
        int lossy; free(cpconv(w, 0, inst_cp(in), &lossy));
        return lossy ? W_NOTPROCESSED : E_NOERROR;          /* not in the voice code page */
    }
    if (!w || !*w || !t || !*t || strpbrk(w, "\t\r\n") || strpbrk(t, "\t\r\n") || (type & ~0xFFFF)) return E_NOTVALID;
    dict_set(d, w, t, type);
    return E_NOERROR;
}

static char *from_cp(inst_t *in, const void *s) { return s ? cpconv((const char *)s, inst_cp(in), 0, NULL) : NULL; }

int BabTtsDictSetWordEx(inst_t *in, uint32_t h, const char *w, const char *t, int32_t type) { return set_word(in, h, w, t, type); }

int BabTtsDictSetWord(inst_t *in, uint32_t h, const void *w, const void *t, int32_t type)
{
    char *w8 = from_cp(in, w), *t8 = from_cp(in, t);
    int r = set_word(in, h, w8, t8, type);
    free(w8); free(t8);
    return r;
}

int BabTtsDictRemoveWordEx(inst_t *in, uint32_t h, const char *w)
{
    dict_t *d = dict_get(in, h); int p;
    if (!d) return E_NODICT;
    if (!w || !dict_find(d, w, &p)) return E_DICT_NOENTRY;
    free(d->e[p].word); free(d->e[p].trans);
    memmove(d->e + p, d->e + p + 1, (--d->n - p) * sizeof(entry_t));
    touch(d);
    return E_NOERROR;
}

int BabTtsDictRemoveWord(inst_t *in, uint32_t h, const void *w)
{
    char *w8 = from_cp(in, w);
    int r = BabTtsDictRemoveWordEx(in, h, w8);
    free(w8);
    return r;
}

static int get_word(inst_t *in, uint32_t h, const char *w, char *buf, uint32_t size, int32_t *type, int cp)
{
    dict_t *d = dict_get(in, h); int p;
    if (!d) return E_NODICT;
    if (!w || !dict_find(d, w, &p)) { if (buf && size) buf[0] = 0; return E_DICT_NOENTRY; }
    if (type) *type = d->e[p].type;
    char *o = cp ? cpconv(d->e[p].trans, 0, cp, NULL) : strdup(d->e[p].trans);
    int r = put(buf, size, o);
    free(o);
    return r;
}

int BabTtsDictGetWordEx(inst_t *in, uint32_t h, const char *w, char *buf, uint32_t size, int32_t *type)
{ return get_word(in, h, w, buf, size, type, 0); }

int BabTtsDictGetWord(inst_t *in, uint32_t h, const void *w, char *buf, uint32_t size, int32_t *type)
{
    char *w8 = from_cp(in, w);
    int r = get_word(in, h, w8, buf, size, type, in ? inst_cp(in) : 1252);
    free(w8);
    return r;
}

static int get_entry(inst_t *in, uint32_t h, uint32_t i, char *buf, uint32_t size, int cp)
{
    dict_t *d = dict_get(in, h);
    if (!d) return E_NODICT;
    if (i >= (uint32_t)d->n) { if (buf && size) buf[0] = 0; return W_NOMOREDATA; }
    char *o = cp ? cpconv(d->e[i].word, 0, cp, NULL) : strdup(d->e[i].word);
    int r = put(buf, size, o);
    free(o);
    return r;
}

int BabTtsDictGetEntryEx(inst_t *in, uint32_t h, uint32_t i, char *buf, uint32_t size) { return get_entry(in, h, i, buf, size, 0); }
int BabTtsDictGetEntry(inst_t *in, uint32_t h, uint32_t i, char *buf, uint32_t size)
{ return get_entry(in, h, i, buf, size, in ? inst_cp(in) : 1252); }

int BabTtsDictGetNumEntries(inst_t *in, uint32_t h) { dict_t *d = dict_get(in, h); return d ? d->n : 0; }
int BabTtsDictIsModified(inst_t *in, uint32_t h) { dict_t *d = dict_get(in, h); return d ? d->dirty : 0; }

int BabTtsDictEnable(inst_t *in, uint32_t h) { dict_t *d = dict_get(in, h); if (!d) return E_NODICT; d->enabled = 1; return E_NOERROR; }
int BabTtsDictDisable(inst_t *in, uint32_t h) { dict_t *d = dict_get(in, h); if (!d) return E_NODICT; d->enabled = 0; return E_NOERROR; }

int BabTtsDictSetPassword(inst_t *in, uint32_t h, const char *old, const char *nw)
{
    dict_t *d = dict_get(in, h); char hs[24];
    if (!d) return E_NODICT;
    if (d->pw[0]) { hash(old ? old : "", hs); if (strcmp(hs, d->pw)) return E_NOTVALID; }
    if (nw && *nw) hash(nw, d->pw); else d->pw[0] = 0;
    touch(d);
    return E_NOERROR;
}

int BabTtsDictGetInfo(inst_t *in, uint32_t h, BABTTSDICTINFO *i)
{
    dict_t *d = dict_get(in, h);
    if (!d) return E_NODICT;
    if (!i) return E_NOTVALID;
    memset(i, 0, sizeof *i);
    u16cpy(i->Filename, 260, d->file); u16cpy(i->Language, 8, d->lang); u16cpy(i->Version, 16, "1.0");
    i->dwNumEntries = d->n; i->dwRevision = d->rev;
    i->tCreated = (int32_t)d->created; i->tModified = (int32_t)d->modified;
    int exists = access(d->file, F_OK) == 0;
    char dir[1024]; snprintf(dir, sizeof dir, "%s", d->file);
    char *s = strrchr(dir, '/'); if (s) s[1] = 0;
    i->dwProperties = (d->enabled ? 1 : 0) | (d->pw[0] ? 0x10 : 0) | (d->dirty ? 0x20 : 0) |
                      ((!exists || access(d->file, R_OK) == 0) ? 2 : 0) |
                      ((exists ? access(d->file, W_OK) == 0 : access(dir, W_OK) == 0) ? 4 : 0);
    u16cpy(i->Description, 128, d->desc); u16cpy(i->Diconame, 260, d->name);
    return E_NOERROR;
}

static void u16to8(const uint16_t *s, int n, char *o, size_t size)
{
    size_t k = 0;
    for (int i = 0; i < n && s[i] && k + 5 < size; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c == '\t' || c == '\n' || c == '\r') c = ' ';
        if (c < 0x80) o[k++] = (char)c;
        else if (c < 0x800) { o[k++] = 0xC0 | c >> 6; o[k++] = 0x80 | (c & 63); }
        else if (c < 0x10000) { o[k++] = 0xE0 | c >> 12; o[k++] = 0x80 | (c >> 6 & 63); o[k++] = 0x80 | (c & 63); }
        else { o[k++] = 0xF0 | c >> 18; o[k++] = 0x80 | (c >> 12 & 63); o[k++] = 0x80 | (c >> 6 & 63); o[k++] = 0x80 | (c & 63); }
    }
    o[k] = 0;
}

int BabTtsDictSetInfo(inst_t *in, uint32_t h, const BABTTSDICTINFO *i)   /* Description, Language, Diconame */
{
    dict_t *d = dict_get(in, h);
    if (!d) return E_NODICT;
    if (!i) return E_NOTVALID;
    u16to8(i->Description, 128, d->desc, sizeof d->desc);
    if (i->Language[0]) u16to8(i->Language, 8, d->lang, sizeof d->lang);
    if (i->Diconame[0]) u16to8(i->Diconame, 260, d->name, sizeof d->name);
    touch(d);
    return E_NOERROR;
}

/* ---------- import / export ---------- */
static int nature(const char *s, int *type)      /* 0 ok, IMP_INVALIDNATURE(NAME) else */
{
    if (*s >= '0' && *s <= '9') {
        char *e; unsigned long v = strtoul(s, &e, 0);
        *type = (int)v;
        return *e || (v & ~0xFFFFUL) ? IMP_INVALIDNATURE : 0;
    }
    for (int i = 0; i < 17; i++) if (!strcasecmp(s, natures[i])) { *type = i ? 1 << (i - 1) : 0; return 0; }
    return IMP_INVALIDNATURENAME;
}

static char *trim(char *s)
{
    while (*s == ' ') s++;
    for (char *e = s + strlen(s); e > s && e[-1] == ' '; ) *--e = 0;
    return s;
}

int BabTtsDictImport(inst_t *in, uint32_t h, const char *src, int32_t flags, imp_cb cb)
{
    dict_t *d = dict_get(in, h);
    if (!d) return E_NODICT;
    int check = flags & F_CHECKONLY, sharp = flags & F_SHARP;
    if (!src || !*src) return check ? E_NOERROR : E_NOTVALID;     /* nothing to check */
    char *txt;
    if (flags & F_FILE) {
        char p[1024]; snprintf(p, sizeof p, "%s", src); fixpath(p);
        if (!(txt = read_file(p, NULL))) return E_FILEOPEN;
    } else txt = strdup(src);
    if ((flags & F_DICTMAN) && !(flags & F_DICTMANUTF8)) { char *u = cpconv(txt, inst_cp(in), 0, NULL); free(txt); txt = u; }
    char sep = (flags & F_SEMICOLON) ? ';' : (flags & F_COMA) ? ',' : '\t';
    const voice_t *v = dict_voice(in, d);
    char *p = txt + (strncmp(txt, "\xEF\xBB\xBF", 3) ? 0 : 3);
    int total = 0, nl = 0;
    for (char *q = p; *q; q++) total += *q == '\n';
    if (*p && p[strlen(p) - 1] != '\n') total++;
    char **lines = calloc(total + 1, sizeof(char *)), **words = calloc(total + 1, sizeof(char *));
    for (char *q = p; *q && nl < total; ) {
        lines[nl++] = q;
        char *e = strchr(q, '\n');
        if (!e) break;
        *e = 0; q = e + 1;
    }
    int hsz = 16; while (hsz < 2 * total) hsz *= 2;
    int *seen = calloc(hsz, sizeof(int));                           /* word hash -> line */
    int stopped = 0, skipped = 0, a;
    for (int li = 1; li <= total && !stopped; li++) {
        char *line = lines[li - 1], *orig, *f[4] = { 0 };
        line[strcspn(line, "\r")] = 0;
        if (li % 10 == 0 || li == total) {
            if (cb && cb(line, IMP_PROGRESS, li, total) == 2) { stopped = 1; break; }
        }
        if (!*trim(line)) continue;
        orig = strdup(line);
        int nf = 0, type = 0, ev = 0, val = 0;
        for (char *q = line; q && nf < 4; nf++) { f[nf] = q; if ((q = strchr(q, sep))) *q++ = 0; }
        char *w = nf > 0 ? trim(f[0]) : "", *t = nf > 1 ? trim(f[1]) : "", *na = nf > 2 ? trim(f[2]) : "";
        char *stored = NULL; uint32_t hv = 0; int slot = 0;
        if (nf != 3) ev = IMP_BADLINE;
        else if (!*w) ev = IMP_EMPTYWORD;
        else if (!*t || !strcmp(t, "#")) ev = IMP_EMPTYTRANS;
        else if (!*na) ev = IMP_EMPTYNATURE;
        else if ((ev = nature(na, &type))) val = type;
        else {
            int phon = sharp ? t[0] != '#' : t[0] == '#';
            if (asprintf(&stored, "%s%s", phon ? "#" : "", t + (t[0] == '#')) < 0) stored = NULL;
            if (phon && v && pho_check(v, stored + 1, NULL, 0)) ev = IMP_INVALIDPHONEME;
            else {
                for (const char *s = w; *s; s++) hv = (hv ^ (unsigned char)*s) * 16777619u;
                for (slot = hv & (hsz - 1); seen[slot] && strcmp(words[seen[slot]], w); slot = (slot + 1) & (hsz - 1)) ;
                if (seen[slot]) { ev = IMP_DUPLICATE; val = seen[slot]; }
            }
        }
        if (ev) {                                                    /* problem line: skipped */
            a = cb ? cb(orig, ev, li, val) : 0;
            if (a == 2) stopped = 1; else skipped++;
        } else {
            seen[slot] = li; words[li] = w;
            int pos, keep = 0;
            if (dict_find(d, w, &pos) && (strcmp(d->e[pos].trans, stored) || d->e[pos].type != type)) {
                const char *info[3] = { w, d->e[pos].trans, stored };
                if (cb && cb((void *)info, IMP_OVERWRITEINFO, li, 0) == 2) stopped = 1;
                else if ((a = cb ? cb(orig, IMP_OVERWRITE, li, li) : 0) == 2) stopped = 1;
                else keep = a == 1;
            }
            if (!stopped && !keep && !check) dict_set(d, w, stored, type);
        }
        free(stored); free(orig);
    }
    free(seen); free(words); free(lines); free(txt);
    return stopped || skipped ? W_NOTFULLY : E_NOERROR;
}

int BabTtsDictExport(inst_t *in, uint32_t h, const char *file, int32_t flags)
{
    dict_t *d = dict_get(in, h);
    if (!d) return E_NODICT;
    if (!file || !*file) return E_NOTVALID;
    char p[1024], sep = (flags & F_SEMICOLON) ? ';' : (flags & F_COMA) ? ',' : '\t';
    snprintf(p, sizeof p, "%s", file); fixpath(p);
    FILE *f = fopen(p, "w");
    if (!f) return E_FILEOPEN;
    for (int i = 0; i < d->n; i++) {
        const entry_t *e = &d->e[i];
        char num[16]; const char *na = num;
        snprintf(num, sizeof num, "%d", e->type);
        for (int k = 0; k < 17; k++) if (e->type == (k ? 1 << (k - 1) : 0)) na = natures[k];
        const char *pre = "", *t = e->trans;
        if (flags & F_SHARP) { if (t[0] == '#') t++; else pre = "#"; }
        fprintf(f, "%s%c%s%s%c%s\n", e->word, sep, pre, t, sep, na);
    }
    return fclose(f) ? E_FILEWRITE : E_NOERROR;
}
