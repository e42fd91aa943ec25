/* Stand-in for Windows' wininet.dll under Mono: Mono maps [DllImport("wininet.dll")] to libwininet.so beside
   the exe. Only InternetGetConnectedState, answered from the machine's network interfaces: connected when a
   non-loopback interface with an IP address is up. Built by wininet.targets. */
#include <ifaddrs.h>
#include <net/if.h>
#include <sys/socket.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *flags, int reserved)
{
    struct ifaddrs *list, *i;
    int up = 0;
    (void)reserved;
    if (getifaddrs(&list) != 0)
        return 0;
    for (i = list; i; i = i->ifa_next)
        if (i->ifa_addr && (i->ifa_addr->sa_family == AF_INET || i->ifa_addr->sa_family == AF_INET6)
            && (i->ifa_flags & IFF_UP) && (i->ifa_flags & IFF_RUNNING) && !(i->ifa_flags & IFF_LOOPBACK))
            up = 1;
    freeifaddrs(list);
    if (flags)
        *flags = up ? INTERNET_CONNECTION_LAN : 0;
    return up;
}
