/*
 * Stand-in for the Windows kernel32 INI functions GetPrivateProfileStringA and
 * WritePrivateProfileStringA, the two entry points IniFileReadWriter imports
 * ("GetPrivateProfileString" and "WritePrivateProfileString" with the ANSI charset resolve
 * to these). Mono on Linux has no kernel32; OmronEasyKMLibraryCommon.dll.config maps
 * kernel32.dll to this library. It follows Windows' rules: a null section lists all section
 * names, a null key lists the key names of a section (each ending in NUL, the list ending in
 * a second NUL), a missing key gives the default, the return value counts the characters
 * copied (nSize - 1 for a cut value, nSize - 2 for a cut list); a write creates the file,
 * section and key, a null value deletes the key and a null key deletes the section.
 * Names match without regard to ASCII case. Bytes are kept as they are (Mono passes UTF-8).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct {
    size_t beg, end, next;   /* text without line end, start of the next line */
    int kind;                /* 0 blank/other, 1 [section], 2 key=value, 3 key without '=' */
    const char *name, *val;
    size_t nlen, vlen;
} Line;

typedef struct {
    char *buf;
    size_t len;
    Line *lines;
    size_t count;
} Ini;

static int blank(char c) { return c == ' ' || c == '\t'; }

static void trim(const char **s, size_t *n)
{
    while (*n && blank(**s)) { (*s)++; (*n)--; }
    while (*n && blank((*s)[*n - 1])) (*n)--;
}

static int same(const char *a, size_t an, const char *b)
{
    size_t bn = strlen(b);
    trim(&b, &bn);
    return an == bn && strncasecmp(a, b, an) == 0;
}

/* Reads and splits the file; a missing file reads as empty. */
static void load(Ini *ini, const char *path)
{
    FILE *f = fopen(path, "rb");
    size_t cap = 0, pos = 0;
    memset(ini, 0, sizeof *ini);
    ini->buf = malloc(1);
    if (f) {
        char chunk[4096];
        size_t n;
        while ((n = fread(chunk, 1, sizeof chunk, f)) > 0) {
            ini->buf = realloc(ini->buf, ini->len + n);
            memcpy(ini->buf + ini->len, chunk, n);
            ini->len += n;
        }
        fclose(f);
    }
    while (pos < ini->len) {
        Line *l;
        const char *s, *eq;
        size_t n;
        if (ini->count == cap) {
            cap = cap ? cap * 2 : 64;
            ini->lines = realloc(ini->lines, cap * sizeof(Line));
        }
        l = &ini->lines[ini->count++];
        memset(l, 0, sizeof *l);
        l->beg = pos;
        while (pos < ini->len && ini->buf[pos] != '\n') pos++;
        l->end = pos;
        l->next = pos < ini->len ? pos + 1 : pos;
        if (l->end > l->beg && ini->buf[l->end - 1] == '\r') l->end--;
        pos = l->next;
        s = ini->buf + l->beg;
        n = l->end - l->beg;
        trim(&s, &n);
        if (n == 0) continue;
        if (s[0] == '[' && memchr(s, ']', n)) {
            l->kind = 1;
            l->name = s + 1;
            l->nlen = (size_t)((const char *)memchr(s, ']', n) - l->name);
            trim(&l->name, &l->nlen);
            continue;
        }
        eq = memchr(s, '=', n);
        l->name = s;
        l->nlen = eq ? (size_t)(eq - s) : n;
        trim(&l->name, &l->nlen);
        l->kind = eq ? 2 : 3;
        if (eq) {
            l->val = eq + 1;
            l->vlen = (size_t)(s + n - l->val);
            trim(&l->val, &l->vlen);
        }
    }
}

static void release(Ini *ini)
{
    free(ini->buf);
    free(ini->lines);
}

/* Index of the first section with this name, or -1; *stop gets the line after it. */
static long find_section(const Ini *ini, const char *section, size_t *stop)
{
    size_t i, j;
    for (i = 0; i < ini->count; i++) {
        if (ini->lines[i].kind != 1 || !same(ini->lines[i].name, ini->lines[i].nlen, section)) continue;
        for (j = i + 1; j < ini->count && ini->lines[j].kind != 1; j++) ;
        *stop = j;
        return (long)i;
    }
    return -1;
}

static long find_key(const Ini *ini, long sec, size_t stop, const char *key)
{
    size_t i;
    for (i = (size_t)sec + 1; i < stop; i++)
        if (ini->lines[i].kind >= 2 && same(ini->lines[i].name, ini->lines[i].nlen, key)) return (long)i;
    return -1;
}

/* Appends one name to a NUL-separated list; 0 when the list is full and has been cut. */
static int add_name(char *out, unsigned int size, unsigned int *used, const char *name, size_t n)
{
    if (*used + n + 1 < size) {
        memcpy(out + *used, name, n);
        *used += (unsigned int)n;
        out[(*used)++] = '\0';
        return 1;
    }
    memcpy(out + *used, name, size - *used - 2);
    out[size - 2] = '\0';
    out[size - 1] = '\0';
    *used = size - 2;
    return 0;
}

/* Copies a value, dropping one pair of matching quotes around it. */
static unsigned int copy_value(char *out, unsigned int size, const char *v, size_t n)
{
    if (n >= 2 && (v[0] == '"' || v[0] == '\'') && v[n - 1] == v[0]) {
        v++;
        n -= 2;
    }
    if (n > size - 1) n = size - 1;
    memcpy(out, v, n);
    out[n] = '\0';
    return (unsigned int)n;
}

unsigned int GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                                      char *out, unsigned int size, const char *path)
{
    Ini ini;
    size_t i, stop = 0, dn;
    long sec, k;
    unsigned int used = 0;
    if (!out || size == 0) return 0;
    if (size == 1) { out[0] = '\0'; return 0; }
    if (!def) def = "";
    dn = strlen(def);
    while (dn && def[dn - 1] == ' ') dn--;
    load(&ini, path);
    if (!section) {
        for (i = 0; i < ini.count; i++)
            if (ini.lines[i].kind == 1 && ini.lines[i].nlen
                && !add_name(out, size, &used, ini.lines[i].name, ini.lines[i].nlen)) break;
        out[used] = '\0';
        release(&ini);
        return used;
    }
    sec = find_section(&ini, section, &stop);
    if (!key) {
        for (i = sec < 0 ? stop : (size_t)sec + 1; i < stop; i++)
            if (ini.lines[i].kind == 2 && ini.lines[i].nlen && ini.lines[i].name[0] != ';'
                && !add_name(out, size, &used, ini.lines[i].name, ini.lines[i].nlen)) break;
        out[used] = '\0';
        release(&ini);
        return used ? used : copy_value(out, size, def, dn);
    }
    k = sec < 0 ? -1 : find_key(&ini, sec, stop, key);
    if (k >= 0 && ini.lines[k].kind == 2)
        used = copy_value(out, size, ini.lines[k].val, ini.lines[k].vlen);
    else
        used = copy_value(out, size, def, dn);
    release(&ini);
    return used;
}

unsigned int WritePrivateProfileStringA(const char *section, const char *key, const char *value,
                                        const char *path)
{
    Ini ini;
    size_t stop = 0, cut = 0, resume = 0, n;
    long sec, k;
    const char *s;
    char *add = NULL;
    FILE *f;
    int ok;
    if (!section) return 0;
    load(&ini, path);
    sec = find_section(&ini, section, &stop);
    k = sec < 0 || !key ? -1 : find_key(&ini, sec, stop, key);
    if (!key || !value) {
        /* delete the section (null key) or the key (null value) */
        if (!key && sec >= 0) {
            cut = ini.lines[sec].beg;
            resume = stop < ini.count ? ini.lines[stop].beg : ini.len;
        } else if (k >= 0) {
            cut = ini.lines[k].beg;
            resume = ini.lines[k].next;
        } else {
            release(&ini);
            return 1;
        }
    } else {
        while (blank(*value)) value++;
        s = key;
        n = strlen(key);
        trim(&s, &n);
        add = malloc(strlen(section) + n + strlen(value) + 16);
        if (k >= 0) {
            /* replace the line, keeping the key as written and the line end */
            cut = ini.lines[k].beg;
            resume = ini.lines[k].end;
            sprintf(add, "%.*s=%s", (int)ini.lines[k].nlen, ini.lines[k].name, value);
        } else if (sec >= 0) {
            /* new key after the last non-blank line of the section */
            size_t last = (size_t)sec, i;
            for (i = (size_t)sec + 1; i < stop; i++)
                if (ini.lines[i].kind) last = i;
            cut = resume = ini.lines[last].next;
            sprintf(add, "%s%.*s=%s\r\n", ini.lines[last].next == ini.lines[last].end ? "\r\n" : "",
                    (int)n, s, value);
        } else {
            /* new section at the end of the file */
            const char *sn = section;
            size_t sl = strlen(section);
            trim(&sn, &sl);
            cut = resume = ini.len;
            sprintf(add, "%s[%.*s]\r\n%.*s=%s\r\n", ini.len && ini.buf[ini.len - 1] != '\n' ? "\r\n" : "",
                    (int)sl, sn, (int)n, s, value);
        }
    }
    f = fopen(path, "wb");
    ok = f != NULL;
    if (f) {
        ok &= fwrite(ini.buf, 1, cut, f) == cut;
        if (add) ok &= fputs(add, f) >= 0;
        ok &= fwrite(ini.buf + resume, 1, ini.len - resume, f) == ini.len - resume;
        ok &= fclose(f) == 0;
    }
    free(add);
    release(&ini);
    return ok ? 1 : 0;
}
