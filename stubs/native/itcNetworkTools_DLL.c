/* Stand-in for itcNetworkTools_DLL.dll, the Intermec handheld's native network tools library that
   IntermecCommunicationLAN's NetworkTools P/Invokes. It keeps, for the whole process, the state a device would keep: which
   adapter is loaded and whether AutoFTP is on; the handheld has both an Ethernet and an 802.11 adapter. */
#include <stdlib.h>

enum { SUCCESS = 0, CREATEFILE_FAILED = -2, DEVICE_ALREADY_LOADED = -4,
       FIRST_AVAILABLE = 0, BUILT_IN_ETHERNET = 1, WIRELESS = 2, NO_DEVICE = 3 };

static int loaded = WIRELESS;
static int autoFtp = 1;

void *CreateNetworkTools(void) { return malloc(1); }
void DeleteNetTools(void *obj) { free(obj); }
int GetAutoFtpBootState(void *obj) { return autoFtp; }
int GetNdisBootState(void *obj) { return loaded != NO_DEVICE; }
int Is80211AdapterPresent(void *obj) { return 1; }
int IsEthernetAdapterPresent(void *obj) { return 1; }
int DisableAutoFTP(void *obj) { autoFtp = 0; return SUCCESS; }
int EnableAutoFTP(void *obj) { autoFtp = 1; return SUCCESS; }
int GetCurrentNetworkDevice(void *obj) { return loaded; }

int UnloadNetworkDevice(void *obj, int nDevice, int bBypassDeviceCheck)
{
    if (loaded != nDevice) return CREATEFILE_FAILED;
    loaded = NO_DEVICE;
    return SUCCESS;
}

int LoadNetworkDevice(void *obj, int nDevice, int bBypassDeviceCheck)
{
    if (nDevice == FIRST_AVAILABLE) nDevice = BUILT_IN_ETHERNET;
    if (loaded != NO_DEVICE) return DEVICE_ALREADY_LOADED;
    loaded = nDevice;
    return SUCCESS;
}
