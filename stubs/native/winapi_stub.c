/*
 * Stand-in for Windows' user32, kernel32, gdi32, uxtheme and dwmapi and for the skin library's
 * hook DLL (ssapihook.dll), so that the skin library's own code can run under Mono.
 * TelsaNex.OSSkin.dll.config maps those DLL names to this library (libwinapi_stub.so). It holds
 * only the entry points reached on the program's path: creating the OSSkin component in a
 * form's InitializeComponent (new OSSkin(container), BeginInit, its settings, EndInit) and its
 * Refresh, as far as the licence gate. Each does the plain thing its caller expects. There is
 * no desktop composition or visual style here, and no window ghosting to turn off.
 * winapi_stub_calls(name) tells how often an entry point was called.
 */
#include <stdint.h>
#include <string.h>

#define MAX_NAMES 16
static const char *names[MAX_NAMES];
static int counts[MAX_NAMES];

static void note(const char *name)
{
	int i;
	for (i = 0; i < MAX_NAMES && names[i] != NULL; i++)
		if (strcmp(names[i], name) == 0)
			break;
	if (i == MAX_NAMES)
		return;
	names[i] = name;
	counts[i]++;
}

int winapi_stub_calls(const char *name)
{
	int i;
	for (i = 0; i < MAX_NAMES && names[i] != NULL; i++)
		if (strcmp(names[i], name) == 0)
			return counts[i];
	return 0;
}

/* OSVERSIONINFOW */
typedef struct {
	uint32_t dwOSVersionInfoSize;
	uint32_t dwMajorVersion;
	uint32_t dwMinorVersion;
	uint32_t dwBuildNumber;
	uint32_t dwPlatformId;
	uint16_t szCSDVersion[128];
} OSVERSIONINFOW;

/* kernel32: reports Windows 7 SP1 (NT 6.1.7601). */
int GetVersionExW(OSVERSIONINFOW *info)
{
	note("GetVersionExW");
	if (info == NULL || info->dwOSVersionInfoSize < sizeof(OSVERSIONINFOW))
		return 0;
	info->dwMajorVersion = 6;
	info->dwMinorVersion = 1;
	info->dwBuildNumber = 7601;
	info->dwPlatformId = 2; /* VER_PLATFORM_WIN32_NT */
	memset(info->szCSDVersion, 0, sizeof(info->szCSDVersion));
	return 1;
}

/* uxtheme: no visual style is active. */
int IsThemeActive(void)
{
	note("IsThemeActive");
	return 0;
}

/* dwmapi: composition is off; S_OK. */
int32_t DwmIsCompositionEnabled(int *enabled)
{
	note("DwmIsCompositionEnabled");
	if (enabled == NULL)
		return (int32_t)0x80070057; /* E_INVALIDARG */
	*enabled = 0;
	return 0;
}

/* user32: there is no ghosting to disable. */
int DisableProcessWindowsGhosting(void)
{
	note("DisableProcessWindowsGhosting");
	return 1;
}
