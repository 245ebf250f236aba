/*
 * Stand-in for the CryptoPro support library (librdrsup): integer settings by registry-style
 * path, kept in the file "registry" of the stand-in folder ($CSP_STANDIN_DIR, else ./csp-standin),
 * one "value path" line each.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define EXPORT __attribute__((visibility("default")))
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_WRITE_FAULT 29

static void registry_file(char *buf, size_t size, int create)
{
    const char *dir = getenv("CSP_STANDIN_DIR");
    if (!dir || !*dir) dir = "csp-standin";
    if (create) mkdir(dir, 0700);
    snprintf(buf, size, "%s/registry", dir);
}

/* Reads every line but the one of path into *rest (malloc'd); returns the value of path. */
static int read_registry(const char *path, char **rest, int *value)
{
    char file[4096], line[4096];
    int found = 0;
    size_t len = 0;
    registry_file(file, sizeof file, 0);
    if (rest) { *rest = malloc(1); **rest = 0; }
    FILE *f = fopen(file, "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        char *name = strchr(line, ' ');
        if (!name) continue;
        if (strcspn(name + 1, "\n") == strlen(path) && strncmp(name + 1, path, strlen(path)) == 0) {
            *value = atoi(line);
            found = 1;
        } else if (rest) {
            *rest = realloc(*rest, len + strlen(line) + 1);
            strcpy(*rest + len, line);
            len += strlen(line);
        }
    }
    fclose(f);
    return found;
}

EXPORT uint32_t support_registry_get_long(const char *path, int *dest)
{
    int value;
    if (!read_registry(path, NULL, &value)) return ERROR_FILE_NOT_FOUND;
    *dest = value;
    return 0;
}

EXPORT uint32_t support_registry_put_long(const char *path, int src)
{
    char file[4096], *rest;
    int old;
    read_registry(path, &rest, &old);
    registry_file(file, sizeof file, 1);
    FILE *f = fopen(file, "w");
    if (!f) { free(rest); return ERROR_WRITE_FAULT; }
    fprintf(f, "%s%d %s\n", rest, src, path);
    free(rest);
    return fclose(f) == 0 ? 0 : ERROR_WRITE_FAULT;
}
