/*
 * Stand-in for Windows' kernel32 INI calls, which PublicGlobal reaches through [DllImport("kernel32")].
 * Off Windows, src/Pes_SysFrame.csproj builds this file into libkernel32.so beside the library.
 * Only the three calls the library makes: a missing key gives the default, section and key names match
 * case-insensitively, writing creates the file, section or key, a null key deletes the section and a null
 * value deletes the key. Strings come as UTF-8.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char scratch[4096];

/* The whole file as text, or NULL when it can't be read. */
static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    char *text;
    long n;
    if (!f)
        return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(n + 1);
    text[fread(text, 1, n, f)] = 0;
    fclose(f);
    return text;
}

static char *trim(char *s)
{
    char *e = s + strlen(s);
    while (isspace((unsigned char)*s))
        s++;
    while (e > s && isspace((unsigned char)e[-1]))
        *--e = 0;
    return s;
}

/* Cuts the next line off *rest: returns it, and moves *rest past it. */
static char *next_line(char **rest, char *end)
{
    char *line = *rest, *nl = strchr(line, '\n');
    if (nl)
        *nl = 0;
    *rest = nl ? nl + 1 : end;
    return line;
}

/* The name of a "[section]" line, or NULL. */
static const char *section_of(const char *line)
{
    char *s, *e;
    snprintf(scratch, sizeof scratch, "%s", line);
    s = trim(scratch);
    if (*s != '[' || !(e = strchr(s, ']')))
        return NULL;
    *e = 0;
    return trim(s + 1);
}

/* The value of a "key=value" line whose key is key, or NULL. */
static const char *value_of(const char *line, const char *key)
{
    char *eq;
    snprintf(scratch, sizeof scratch, "%s", line);
    if (!(eq = strchr(scratch, '=')))
        return NULL;
    *eq = 0;
    return strcasecmp(trim(scratch), key) == 0 ? trim(eq + 1) : NULL;
}

/* Copies the value of key in section into out; returns 1 when the key is there. */
static int lookup(const char *file, const char *section, const char *key, char *out, int size)
{
    char *text = read_all(file), *rest = text, *end = text ? text + strlen(text) : NULL, *line;
    const char *found = NULL, *name;
    int in = 0;
    while (rest && rest < end && !found) {
        line = next_line(&rest, end);
        if ((name = section_of(line)))
            in = strcasecmp(name, section) == 0;
        else if (in && (found = value_of(line, key)))
            snprintf(out, size, "%s", found);
    }
    free(text);
    return found != NULL;
}

int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
    char value[64];
    return lookup(file, section, key, value, sizeof value) ? (int)strtol(value, NULL, 10) : def;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *out, int size,
                            const char *file)
{
    if (!lookup(file, section, key, out, size))
        snprintf(out, size, "%s", def ? def : "");
    return (int)strlen(out);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char *text = read_all(file), *rest = text, *end = text ? text + strlen(text) : NULL, *line;
    const char *name;
    int in = 0, done = 0;
    FILE *f = fopen(file, "wb");
    if (!f) {
        free(text);
        return 0;
    }
    while (rest && rest < end) {
        line = next_line(&rest, end);
        if ((name = section_of(line))) {
            if (in && !done && key && value) {
                fprintf(f, "%s=%s\n", key, value);
                done = 1;
            }
            in = strcasecmp(name, section) == 0;
            if (in && !key)
                continue;
        } else if (in && (!key || value_of(line, key))) {
            if (key && value && !done)
                fprintf(f, "%s=%s\n", key, value);
            done = done || (key && value);
            continue;
        }
        fprintf(f, "%s\n", line);
    }
    if (key && value && !done) {
        if (!in)
            fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, value);
    }
    fclose(f);
    free(text);
    return 1;
}
