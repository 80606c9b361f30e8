/*
 * Stand-in for the INI calls of Windows' kernel32.dll (GetPrivateProfileString,
 * WritePrivateProfileString), which this machine lacks. Mono finds it as libkernel32.so beside
 * the assembly that imports "kernel32". Files are plain "[section]" / "key=value" text; section
 * and key names match ignoring case, as on Windows.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINES 1024
#define LINE_LEN 1024

static int read_lines(const char *file, char lines[][LINE_LEN])
{
    int n = 0;
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    while (n < MAX_LINES && fgets(lines[n], LINE_LEN, f))
    {
        lines[n][strcspn(lines[n], "\r\n")] = 0;
        n++;
    }
    fclose(f);
    return n;
}

static int is_section(const char *line, const char *section)
{
    size_t len = strlen(section);
    return line[0] == '[' && strncasecmp(line + 1, section, len) == 0 && line[len + 1] == ']';
}

static int is_key(const char *line, const char *key)
{
    size_t len = strlen(key);
    return strncasecmp(line, key, len) == 0 && line[len] == '=';
}

/* Index of the key's line in the section (or -1), and in *end the line after the section. */
static int find_key(char lines[][LINE_LEN], int n, const char *section, const char *key, int *end)
{
    int i = 0, found = -1;
    while (i < n && !is_section(lines[i], section)) i++;
    if (i == n) { *end = -1; return -1; }
    for (i++; i < n && lines[i][0] != '['; i++)
        if (found < 0 && is_key(lines[i], key)) found = i;
    *end = i;
    return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *value, int size, const char *file)
{
    static char lines[MAX_LINES][LINE_LEN];
    int end, n = read_lines(file, lines);
    int i = find_key(lines, n, section, key, &end);
    const char *result = i >= 0 ? strchr(lines[i], '=') + 1 : (def ? def : "");
    if (size <= 0) return 0;
    strncpy(value, result, size - 1);
    value[size - 1] = 0;
    return (int)strlen(value);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *file)
{
    static char lines[MAX_LINES][LINE_LEN];
    int end, n = read_lines(file, lines);
    int i = find_key(lines, n, section, key, &end);
    FILE *f;
    if (!val)
    {
        /* a null value deletes the key, as on Windows */
        if (i < 0) return 1;
        memmove(lines[i], lines[i + 1], (size_t)(n - i - 1) * LINE_LEN);
        n--;
    }
    else if (i < 0)
    {
        if (n + 2 > MAX_LINES) return 0;
        if (end < 0)
        {
            snprintf(lines[n++], LINE_LEN, "[%s]", section);
            end = n;
        }
        memmove(lines[end + 1], lines[end], (size_t)(n - end) * LINE_LEN);
        n++;
        i = end;
    }
    if (val) snprintf(lines[i], LINE_LEN, "%s=%s", key, val);
    f = fopen(file, "w");
    if (!f) return 0;
    for (int j = 0; j < n; j++) fprintf(f, "%s\n", lines[j]);
    fclose(f);
    return 1;
}
