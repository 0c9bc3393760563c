/* Stand-in for kernel32's LCMapStringA, which Windows provides and Mono on Linux lacks. Written
 * for its one caller, StringUtils.StringConvert: it maps case, width and kana of a UTF-8 text
 * (Mono hands ANSI strings over as UTF-8) for the flags that StrConvType names, alone or OR-ed.
 * The locale is not read. Built into libkernel32.so, which ProduireCore.dll.config maps to. */
#include <stdlib.h>
#include <string.h>

#define LOWERCASE 0x00000100
#define UPPERCASE 0x00000200
#define HIRAGANA 0x00100000
#define KATAKANA 0x00200000
#define HALFWIDTH 0x00400000
#define FULLWIDTH 0x00800000

#define DAKUTEN 0xFF9E    /* half-width voiced sound mark */
#define HANDAKUTEN 0xFF9F /* half-width semi-voiced sound mark */

/* The full-width forms of the half-width katakana U+FF61 to U+FF9F, in their order. */
static const char *full_kana =
    "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテト"
    "ナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン゛゜";
static int kana[63];

static int decode(const unsigned char *s, int length, int *out) {
    int n = 0, i = 0;
    while (i < length) {
        int c = s[i], extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= extra ? 0x3F >> extra : 0x7F;
        for (i++; extra > 0 && i < length; extra--, i++)
            c = (c << 6) | (s[i] & 0x3F);
        out[n++] = c;
    }
    return n;
}

static int encode(int c, char *out) {
    if (c < 0x80) { out[0] = (char)c; return 1; }
    if (c < 0x800) { out[0] = (char)(0xC0 | c >> 6); out[1] = (char)(0x80 | (c & 0x3F)); return 2; }
    if (c < 0x10000) {
        out[0] = (char)(0xE0 | c >> 12); out[1] = (char)(0x80 | (c >> 6 & 0x3F));
        out[2] = (char)(0x80 | (c & 0x3F)); return 3;
    }
    out[0] = (char)(0xF0 | c >> 18); out[1] = (char)(0x80 | (c >> 12 & 0x3F));
    out[2] = (char)(0x80 | (c >> 6 & 0x3F)); out[3] = (char)(0x80 | (c & 0x3F)); return 4;
}

/* The half-width index of a full-width character, or -1. */
static int half_index(int c) {
    for (int i = 0; i < 63; i++)
        if (kana[i] == c) return i;
    return -1;
}

/* The voiced and semi-voiced forms of a full-width katakana, or 0 where it has none. */
static int voiced(int c) {
    if (c == 0x30A6) return 0x30F4; /* ウ, ヴ */
    if (c >= 0x30AB && c <= 0x30DB && c != 0x30C3 && half_index(c) >= 0 && (c <= 0x30C8 || c >= 0x30CF))
        return c + 1; /* カ to ト, ハ to ホ */
    return 0;
}

static int semivoiced(int c) {
    return c >= 0x30CF && c <= 0x30DB && (c - 0x30CF) % 3 == 0 ? c + 2 : 0; /* ハ to ホ */
}

/* Full-width ASCII forms and ideographic space to ASCII, katakana to half-width. */
static int narrow(const int *in, int n, int *out) {
    int m = 0;
    for (int i = 0; i < n; i++) {
        int c = in[i], h = half_index(c);
        if (c >= 0xFF01 && c <= 0xFF5E) out[m++] = c - 0xFEE0;
        else if (c == 0x3000) out[m++] = ' ';
        else if (h >= 0) out[m++] = 0xFF61 + h;
        else if (c > 0x30A0 && voiced(c - 1) == c) { out[m++] = 0xFF61 + half_index(c - 1); out[m++] = DAKUTEN; }
        else if (c == 0x30F4) { out[m++] = 0xFF61 + half_index(0x30A6); out[m++] = DAKUTEN; }
        else if (c > 0x30A0 && semivoiced(c - 2) == c) { out[m++] = 0xFF61 + half_index(c - 2); out[m++] = HANDAKUTEN; }
        else out[m++] = c;
    }
    return m;
}

/* ASCII and space to full width, half-width katakana to full width, joining a following mark. */
static int widen(const int *in, int n, int *out) {
    int m = 0;
    for (int i = 0; i < n; i++) {
        int c = in[i];
        if (c >= 0x21 && c <= 0x7E) out[m++] = c + 0xFEE0;
        else if (c == ' ') out[m++] = 0x3000;
        else if (c >= 0xFF61 && c <= 0xFF9F) {
            int f = kana[c - 0xFF61], next = i + 1 < n ? in[i + 1] : 0;
            if (next == DAKUTEN && voiced(f)) { f = voiced(f); i++; }
            else if (next == HANDAKUTEN && semivoiced(f)) { f = semivoiced(f); i++; }
            out[m++] = f;
        } else out[m++] = c;
    }
    return m;
}

static int map(int c, int flags) {
    if ((flags & KATAKANA) && c >= 0x3041 && c <= 0x3096) c += 0x60;
    if ((flags & HIRAGANA) && c >= 0x30A1 && c <= 0x30F6) c -= 0x60;
    if ((flags & UPPERCASE) && ((c >= 'a' && c <= 'z') || (c >= 0xFF41 && c <= 0xFF5A))) c -= 0x20;
    if ((flags & LOWERCASE) && ((c >= 'A' && c <= 'Z') || (c >= 0xFF21 && c <= 0xFF3A))) c += 0x20;
    return c;
}

int LCMapStringA(int locale, int flags, const char *src, int srcLength, char *dest, int destLength) {
    (void)locale;
    if (srcLength < 0) srcLength = (int)strlen(src) + 1;
    if (!kana[0]) decode((const unsigned char *)full_kana, (int)strlen(full_kana), kana);

    int *text = malloc(sizeof(int) * (2 * srcLength + 1)), *mapped = malloc(sizeof(int) * (2 * srcLength + 1));
    int n = decode((const unsigned char *)src, srcLength, text);
    if (flags & FULLWIDTH) { n = widen(text, n, mapped); memcpy(text, mapped, sizeof(int) * n); }
    for (int i = 0; i < n; i++) text[i] = map(text[i], flags);
    if (flags & HALFWIDTH) { n = narrow(text, n, mapped); memcpy(text, mapped, sizeof(int) * n); }
    free(mapped);

    char *result = malloc(4 * n + 1);
    int length = 0;
    for (int i = 0; i < n; i++) length += encode(text[i], result + length);
    free(text);
    if (destLength > 0 && length <= destLength) memcpy(dest, result, length);
    free(result);
    if (destLength == 0) return length;
    return length <= destLength ? length : 0;
}
