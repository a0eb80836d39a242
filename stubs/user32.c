/* Stand-in for the messenger and for the two user32 calls that Program makes to it.
 * Built as libuser32.so, which Mono loads for [DllImport("user32.dll")] and ("user32").
 * FindWindowEx finds MESSENGER_WINDOWS (default 1) windows of class "MsnMsgrUIManager",
 * numbered from 1; SendMessage with WM_COPYDATA writes one UTF-8 line per message,
 * "handle dwData text", to the file MESSENGER_LOG, else to standard output. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct { intptr_t dwData; int32_t cbData; const uint16_t *lpData; } COPYDATASTRUCT;

static int equals(const uint16_t *w, const char *s)
{
    while (*s && *w == (unsigned char)*s) { w++; s++; }
    return *s == 0 && *w == 0;
}

intptr_t FindWindowExW(intptr_t parent, intptr_t after, const uint16_t *cls, const uint16_t *title)
{
    const char *n = getenv("MESSENGER_WINDOWS");
    if (!cls || !equals(cls, "MsnMsgrUIManager")) return 0;
    return after < (n ? atoi(n) : 1) ? after + 1 : 0;
}

int SendMessageW(intptr_t h, uint32_t msg, intptr_t wp, const COPYDATASTRUCT *cds)
{
    const char *path = getenv("MESSENGER_LOG");
    FILE *f;
    int i;
    if (msg != 0x4A) return 0;
    f = path ? fopen(path, "a") : stdout;
    if (!f) return 0;
    fprintf(f, "%ld %ld ", (long)h, (long)cds->dwData);
    for (i = 0; i < cds->cbData / 2 && cds->lpData[i]; i++) {
        unsigned c = cds->lpData[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < cds->cbData / 2)
            c = 0x10000 + ((c - 0xD800) << 10) + (cds->lpData[++i] - 0xDC00);
        if (c < 0x80) fputc(c, f);
        else if (c < 0x800) fprintf(f, "%c%c", 0xC0 | c >> 6, 0x80 | (c & 0x3F));
        else if (c < 0x10000) fprintf(f, "%c%c%c", 0xE0 | c >> 12, 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
        else fprintf(f, "%c%c%c%c", 0xF0 | c >> 18, 0x80 | (c >> 12 & 0x3F), 0x80 | (c >> 6 & 0x3F), 0x80 | (c & 0x3F));
    }
    fputc('\n', f);
    if (f != stdout) fclose(f); else fflush(f);
    return 1;
}
