/* Stand-in for Windows' IP helper (Iphlpapi.dll): SendARP answered from the kernel's neighbour
   table, /proc/net/arp. The build makes it libIphlpapi.so beside RN171.exe, where Mono finds it. */
#include <stdio.h>
#include <string.h>

#define ERROR_BAD_NET_NAME 67

/* destIp holds the address's network-order bytes in memory order, as IPScanner.IpToInt makes it. */
int SendARP(int destIp, int srcIp, unsigned char *mac, int *macLength)
{
    unsigned char *b = (unsigned char *)&destIp;
    char wanted[16], ip[64], hw[64], line[256];
    unsigned int flags, m[6];
    int i, found = 0;
    FILE *f = fopen("/proc/net/arp", "r");

    (void)srcIp;
    if (f == NULL) return ERROR_BAD_NET_NAME;
    snprintf(wanted, sizeof wanted, "%u.%u.%u.%u", b[0], b[1], b[2], b[3]);
    fgets(line, sizeof line, f); /* header */
    while (!found && fgets(line, sizeof line, f))
    {
        /* IP address, HW type, Flags (0x2: complete), HW address, Mask, Device */
        found = sscanf(line, "%63s %*s %x %63s", ip, &flags, hw) == 3 && strcmp(ip, wanted) == 0
            && (flags & 0x2) && sscanf(hw, "%x:%x:%x:%x:%x:%x", &m[0], &m[1], &m[2], &m[3], &m[4], &m[5]) == 6;
    }
    fclose(f);
    if (!found) return ERROR_BAD_NET_NAME;
    for (i = 0; i < 6; i++) mac[i] = (unsigned char)m[i];
    *macLength = 6;
    return 0;
}
