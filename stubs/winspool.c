/* Stand-in for Windows' print spooler (winspool.drv), which this machine lacks: it changes no
 * printer. SetDefaultPrinter reports the name it is given as the new default on standard error. */
#include <stdio.h>

int SetDefaultPrinter(const char *name)
{
    if (name == NULL || name[0] == '\0')
        return 0;
    fprintf(stderr, "winspool stand-in: default printer is now %s\n", name);
    return 1;
}
