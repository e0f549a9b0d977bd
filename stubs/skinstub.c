/* Stand-in for Windows (kernel32, user32), the C++ runtime (msvcr110) and MFC (mfc110u),
   which these machines lack. It exports only the functions that the module calls;
   skincrafter.dll.config sends those libraries' DllImport names here. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <sys/random.h>

static uintptr_t cookie;

static uintptr_t pointer_cookie(void)
{
	if (cookie == 0)
	{
		getrandom(&cookie, sizeof cookie, 0);
	}
	return cookie;
}

void *EncodePointer(void *ptr)
{
	return (void *)((uintptr_t)ptr ^ pointer_cookie());
}

void *DecodePointer(void *ptr)
{
	return (void *)((uintptr_t)ptr ^ pointer_cookie());
}

#define RGB(r, g, b) ((uint32_t)(r) | ((uint32_t)(g) << 8) | ((uint32_t)(b) << 16))

static const uint32_t sys_colors[] =
{
	RGB(200, 200, 200), RGB(0, 0, 0), RGB(153, 180, 209), RGB(191, 205, 219),
	RGB(240, 240, 240), RGB(255, 255, 255), RGB(100, 100, 100), RGB(0, 0, 0),
	RGB(0, 0, 0), RGB(0, 0, 0), RGB(180, 180, 180), RGB(244, 247, 252),
	RGB(171, 171, 171), RGB(0, 120, 215), RGB(255, 255, 255), RGB(240, 240, 240),
	RGB(160, 160, 160), RGB(109, 109, 109), RGB(0, 0, 0), RGB(0, 0, 0),
	RGB(255, 255, 255), RGB(105, 105, 105), RGB(227, 227, 227), RGB(0, 0, 0),
	RGB(255, 255, 225), RGB(0, 0, 0), RGB(0, 102, 204), RGB(185, 209, 234),
	RGB(215, 228, 242), RGB(0, 120, 215), RGB(240, 240, 240)
};

uint32_t GetSysColor(int index)
{
	if (index < 0 || index >= (int)(sizeof sys_colors / sizeof sys_colors[0]))
	{
		return 0;
	}
	return sys_colors[index];
}

#define COLOR_WINDOW 5
#define LVM_GETBKCOLOR 0x1000

int SendMessageA(void *hwnd, unsigned int msg, unsigned int wParam, int lParam)
{
	if (msg == LVM_GETBKCOLOR)
	{
		return (int)GetSysColor(COLOR_WINDOW);
	}
	return 0;
}

void *NewArray(unsigned int size)
{
	return malloc(size);
}

void _cexit(void)
{
}

void _amsg_exit(int code)
{
	fprintf(stderr, "runtime error R60%02d\n", code);
	exit(255);
}

int AfxIsModuleDll(void)
{
	return 1;
}

void *AfxGetInstanceHandleHelper(void)
{
	Dl_info info;
	if (dladdr((void *)AfxGetInstanceHandleHelper, &info) == 0)
	{
		return NULL;
	}
	return info.dli_fbase;
}

int InternalDllMain(void *hInstance, unsigned int reason, void *reserved)
{
	return 1;
}

int RawDllMain(void *hInstance, unsigned int reason, void *reserved)
{
	return 1;
}
