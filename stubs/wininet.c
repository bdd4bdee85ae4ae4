/* Stand-in for the Windows wininet.dll on Linux: only InternetGetConnectedState, which
 * internet.isInternetAvailable() calls. Built by src/NORBEDOR.csproj into libwininet.so beside
 * NORBEDOR.exe. It answers TRUE (a LAN connection) while a network interface other than loopback
 * is up, else FALSE. */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *description, int reserved)
{
    struct ifaddrs *list, *i;
    int up = 0;
    (void)reserved;
    if (getifaddrs(&list) != 0)
        return 0;
    for (i = list; i != NULL; i = i->ifa_next)
        if ((i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
            up = 1;
    freeifaddrs(list);
    if (description != NULL)
        *description = up ? INTERNET_CONNECTION_LAN : 0;
    return up;
}
