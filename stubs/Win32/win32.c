/*
 * Stand-in for the Windows DLLs the add-in (ActionPowerStudio) calls through DllImport, for
 * running under Mono on Linux; ActionPowerStudio.dll.config maps the DLL names to this library.
 *
 *  kernel32.dll  GetPrivateProfileStringA / WritePrivateProfileStringA: INI files, read and
 *                written for real (Windows paths with backslashes are used with slashes).
 *                CreateSemaphore / ReleaseSemaphore: counting semaphores of this process.
 *  user32.dll    LoadCursorFromFile: Windows cursor files cannot become X11 cursors here, so it
 *                gives no cursor (NULL), as Windows does for a file it cannot load.
 *  mscoree.dll   StrongNameSignatureVerificationEx: there is no strong-name verifier here, so no
 *                verification runs and the signature counts as not verified.
 *  adav.dll      the disc-burning engine, a device: one recorder (/dev/sr0) with a blank disc in
 *                it. The engine starts, keeps its log and last error, finds that drive, opens it by
 *                its index and reports the disc writable.
 */
#include <ctype.h>
#include <errno.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* ---- INI files ------------------------------------------------------------------------- */

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    long n;
    char *text;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = n >= 0 && n < LONG_MAX ? malloc(n + 1) : NULL; /* a folder reads as LONG_MAX: no file */
    if (!text) { fclose(f); return NULL; }
    n = (long)fread(text, 1, n, f);
    text[n] = 0;
    fclose(f);
    return text;
}

/* Copies the trimmed [start,end) into out (size bytes). */
static void trimmed(const char *start, const char *end, char *out, size_t size)
{
    size_t n;
    while (start < end && isspace((unsigned char)*start)) start++;
    while (end > start && isspace((unsigned char)end[-1])) end--;
    n = (size_t)(end - start) < size - 1 ? (size_t)(end - start) : size - 1;
    memcpy(out, start, n);
    out[n] = 0;
}

/* Appends item plus a NUL to a double-NUL list buffer; returns the new length. */
static unsigned list_add(char *buf, unsigned size, unsigned len, const char *item)
{
    size_t n = strlen(item);
    if (size < 2 || len + n + 2 > size) return len;
    memcpy(buf + len, item, n + 1);
    return len + (unsigned)n + 1;
}

unsigned GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                                  char *buf, unsigned size, const char *file)
{
    char *path = unix_path(file), *text = read_file(path), *line, *next;
    char name[1024], current[1024] = "";
    unsigned len = 0;
    int in_section = 0, found = 0;
    free(path);
    if (size == 0) { free(text); return 0; }
    buf[0] = 0;
    for (line = text; line && *line; line = next) {
        char *eol = strchr(line, '\n'), *eq;
        next = eol ? eol + 1 : line + strlen(line);
        if (!eol) eol = next;
        trimmed(line, eol, name, sizeof name);
        if (name[0] == '[') {
            char *close = strchr(name, ']');
            trimmed(name + 1, close ? close : name + strlen(name), current, sizeof current);
            in_section = section && strcasecmp(current, section) == 0;
            if (!section) len = list_add(buf, size, len, current);
            continue;
        }
        if (!in_section || !(eq = strchr(name, '='))) continue;
        *eq = 0;
        trimmed(name, eq, name, sizeof name);
        if (!key) { len = list_add(buf, size, len, name); continue; }
        if (strcasecmp(name, key) == 0) {
            trimmed(eq + 1, eq + 1 + strlen(eq + 1), buf, size);
            found = 1;
            break;
        }
    }
    free(text);
    if (!section || !key) { buf[len] = 0; return len; }
    if (!found) trimmed(def ? def : "", def ? def + strlen(def) : "", buf, size);
    return (unsigned)strlen(buf);
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file)
{
    char *path = unix_path(file), *text = read_file(path), *line, *next;
    char name[1024], current[1024] = "";
    FILE *out;
    int in_section = 0, section_seen = 0, written = 0;
    if (!section) { free(path); free(text); return 0; }
    out = fopen(path, "w");
    free(path);
    if (!out) { free(text); return 0; }
    for (line = text; line && *line; line = next) {
        char *eol = strchr(line, '\n'), *eq;
        next = eol ? eol + 1 : line + strlen(line);
        if (!eol) eol = next;
        trimmed(line, eol, name, sizeof name);
        if (name[0] == '[') {
            if (in_section && !written && key && value) { fprintf(out, "%s=%s\n", key, value); written = 1; }
            {
                char *close = strchr(name, ']');
                trimmed(name + 1, close ? close : name + strlen(name), current, sizeof current);
            }
            in_section = strcasecmp(current, section) == 0;
            section_seen |= in_section;
            if (in_section && !key) continue;          /* the whole section is deleted */
        } else if (in_section) {
            if (!key) continue;
            if ((eq = strchr(name, '=')) != NULL) {
                *eq = 0;
                trimmed(name, eq, name, sizeof name);
                if (strcasecmp(name, key) == 0) {
                    if (value && !written) fprintf(out, "%s=%s\n", key, value);
                    written = 1;
                    continue;
                }
            }
        }
        fwrite(line, 1, (size_t)(next - line), out);
        if (next == line + strlen(line) && next > line && next[-1] != '\n') fputc('\n', out);
    }
    if (key && value && !written) {
        if (!section_seen) fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, value);
    }
    free(text);
    return fclose(out) == 0;
}

/* ---- semaphores ------------------------------------------------------------------------ */

struct semaphore { char *name; int count, maximum; struct semaphore *next; };
static struct semaphore *semaphores;

void *CreateSemaphore(void *attributes, int initial, int maximum, const char *name)
{
    struct semaphore *s;
    errno = 0;
    for (s = semaphores; name && s; s = s->next)
        if (s->name && strcmp(s->name, name) == 0) { errno = 183; return s; } /* ERROR_ALREADY_EXISTS */
    if (maximum <= 0 || initial < 0 || initial > maximum) { errno = 87; return NULL; }
    s = calloc(1, sizeof *s);
    s->name = name ? strdup(name) : NULL;
    s->count = initial;
    s->maximum = maximum;
    s->next = semaphores;
    semaphores = s;
    return s;
}

int ReleaseSemaphore(struct semaphore *s, int release, int *previous)
{
    struct semaphore *known;
    for (known = semaphores; known && known != s; known = known->next) ;
    if (!known || release <= 0 || s->count + release > s->maximum) { errno = 298; return 0; } /* ERROR_TOO_MANY_POSTS */
    if (previous) *previous = s->count;
    s->count += release;
    return 1;
}

/* ---- user32 and mscoree ---------------------------------------------------------------- */

void *LoadCursorFromFile(const char *file) { return NULL; }

unsigned char StrongNameSignatureVerificationEx(const void *path, unsigned char force, unsigned char *was_verified)
{
    if (was_verified) *was_verified = 0;
    return 0;
}

/* ---- adav: a disc engine with one recorder holding a blank disc ------------------------- */

static int engine_started, last_error, max_log_entries = 100, drive;
static char engine_log[4096];

static void adav_log(const char *text)
{
    if (strlen(engine_log) + strlen(text) + 2 < sizeof engine_log) {
        strcat(engine_log, text);
        strcat(engine_log, "\n");
    }
}

/* Handles are the one engine; Mono passes them back as thunks, so they are not compared. */
void *ADAV_Create(const char *key, int flags) { engine_started = 1; adav_log("engine started"); return &engine_started; }
void ADAV_Release(void *handle) { engine_started = 0; }
void ADAV_ClearLog(void *engine) { engine_log[0] = 0; }
void ADAV_ClearLastError(void) { last_error = 0; }
void ADAV_SetLastError(int code) { last_error = code; }
int ADAV_GetLastError(void) { return last_error; }
int ADAV_HasLastError(void) { return last_error != 0; }
char *ADAV_GetErrorMessage(int code) { return strdup(code == 0 ? "" : "no such disc recorder"); }
void ADAV_SetMaxLogEntries(void *engine, int count) { max_log_entries = count; }
int ADAV_GetMaxLogEntries(void *engine) { return max_log_entries; }
char *ADAV_GetLogText(void *engine) { return strdup(engine_log); }
char *ADAV_GetSystemInfoText(void *engine) { return strdup("disc recorders: 1"); }
int ADAV_EnumerateDrives(void *engine) { adav_log("drives enumerated: 1"); return engine_started; }
int ADAV_GetDriveCount(void *engine) { return engine_started ? 1 : 0; }
void *ADAV_OpenDrive(void *engine, int index)
{
    if (!engine_started || index != 0) { last_error = 1; return NULL; }
    adav_log("drive 0 opened");
    return &drive;
}
void *ADAV_OpenDriveByAddress(void *engine, const char *address) { last_error = 1; return NULL; }
int ADAV_DriveCanWrite(void *d) { return 1; }
char *ADAV_DriveGetPath(void *d) { return strdup("/dev/sr0"); }
char *ADAV_DriveGetName(void *d) { return strdup(" (stand-in DVD recorder)"); }
