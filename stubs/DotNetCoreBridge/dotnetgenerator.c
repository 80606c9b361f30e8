/*
 * Stand-in for the IDE's native .NET Core bridge (imported as "PBDotNetGenerator.dll"), which this
 * machine lacks. Mono finds it as libPBDotNetGenerator.so beside the importing assembly. Load runs
 * the invoker named to InitPath (beside this library) under mono as a child process; it loads the
 * assembly with the part's own AssemblyLoader and writes the assembly model as XML, or the load
 * error's text, in UTF-16. Strings in and out are UTF-16, as the importer marshals them.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <fcntl.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

extern char **environ;

static char invoker[4096];
static uint16_t empty[1];
static char *model, *error;

static char *to_utf8(const uint16_t *s)
{
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++)
    {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

/* The first path names an assembly of the IDE that the stand-in does not need. */
void DotNetGenerator_InitPath(const uint16_t *dotNetDll, const uint16_t *coreInvokerDll)
{
    Dl_info info;
    char *name = to_utf8(coreInvokerDll);
    (void)dotNetDll;
    if (name[0] != '/' && dladdr((void *)DotNetGenerator_InitPath, &info) && strrchr(info.dli_fname, '/'))
        snprintf(invoker, sizeof invoker, "%.*s/%s", (int)(strrchr(info.dli_fname, '/') - info.dli_fname), info.dli_fname, name);
    else
        snprintf(invoker, sizeof invoker, "%s", name);
    free(name);
}

/* 1 with the model read, -1 with the load error's text, -19 when mono or the invoker can't run. */
int DotNetGenerator_Load(const uint16_t *assemblyFile)
{
    char *file = to_utf8(assemblyFile), *argv[] = { "mono", invoker, file, NULL }, *buf = NULL;
    size_t len = 0, cap = 0;
    ssize_t got = 1;
    int fds[2], status = -1;
    pid_t pid;
    posix_spawn_file_actions_t actions;
    free(model);
    free(error);
    model = error = NULL;
    if (pipe2(fds, O_CLOEXEC) != 0) { free(file); return -19; }
    posix_spawn_file_actions_init(&actions);
    posix_spawn_file_actions_adddup2(&actions, fds[1], 1);
    status = posix_spawnp(&pid, "mono", &actions, NULL, argv, environ) == 0 ? 0 : -1;
    posix_spawn_file_actions_destroy(&actions);
    close(fds[1]);
    while (status == 0 && got > 0)
    {
        if (len + 4096 + 2 > cap) buf = realloc(buf, cap += 65536);
        got = read(fds[0], buf + len, 4096);
        if (got > 0) len += got;
    }
    close(fds[0]);
    free(file);
    if (status != 0 || waitpid(pid, &status, 0) < 0 || !WIFEXITED(status) || (WEXITSTATUS(status) != 0 && len == 0))
    {
        free(buf);
        return -19;
    }
    buf[len] = buf[len + 1] = 0;
    if (WEXITSTATUS(status) == 0) { model = buf; return 1; }
    error = buf;
    return -1;
}

const uint16_t *DotNetGenerator_GetAssemblyInfo(void)
{
    return model ? (const uint16_t *)model : empty;
}

const uint16_t *DotNetGenerator_GetErrorText(void)
{
    return error ? (const uint16_t *)error : empty;
}
