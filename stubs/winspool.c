/* Stand-in for the Windows winspool.Drv on Linux: the raw-printing calls that RawPrinterHelper
 * declares (the cash drawer kick). Built by src/NORBEDOR.csproj into libwinspool.Drv.so beside
 * NORBEDOR.exe. The raw bytes of each document are appended to a file named after the printer in
 * /tmp/winspool (or $WINSPOOL_DIR). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

static const char *spool_dir(void)
{
    const char *dir = getenv("WINSPOOL_DIR");
    return dir != NULL && *dir ? dir : "/tmp/winspool";
}

int OpenPrinterA(const char *name, void **printer, void *defaults)
{
    char path[4096];
    FILE *file;
    (void)defaults;
    if (name == NULL || *name == '\0' || strchr(name, '/') != NULL)
        return 0;
    mkdir(spool_dir(), 0777);
    snprintf(path, sizeof path, "%s/%s", spool_dir(), name);
    file = fopen(path, "ab");
    if (file == NULL)
        return 0;
    *printer = file;
    return 1;
}

int ClosePrinter(void *printer)
{
    return printer != NULL && fclose((FILE *)printer) == 0;
}

int StartDocPrinterA(void *printer, int level, void *info)
{
    (void)level; (void)info;
    return printer != NULL;
}

int EndDocPrinter(void *printer)
{
    return printer != NULL && fflush((FILE *)printer) == 0;
}

int StartPagePrinter(void *printer)
{
    return printer != NULL;
}

int EndPagePrinter(void *printer)
{
    return printer != NULL;
}

int WritePrinter(void *printer, const void *bytes, int count, int *written)
{
    size_t done = fwrite(bytes, 1, (size_t)count, (FILE *)printer);
    *written = (int)done;
    return done == (size_t)count;
}
