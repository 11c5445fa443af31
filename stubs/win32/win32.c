/*
 * Stand-in for the Windows user32.dll / kernel32.dll calls that FullScreen and Win32Hook
 * declare, for running the client under Mono on Linux. There is no Windows shell here: the
 * stand-in keeps a pretend taskbar and work area and prints each call on stderr, so a run shows
 * what the client asked of Windows. Mono reaches it through the dllmap lines in App.config.
 * Build: gcc -shared -fPIC -o stubs/win32/libwin32.so stubs/win32/win32.c
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>

#define SPI_SETWORKAREA 47
#define SPI_GETWORKAREA 48
#define TASKBAR 0x7a5c

/* System.Drawing.Rectangle as the client passes it: x, y, width, height */
typedef struct { int x, y, width, height; } rect_t;

static rect_t work_area = { 0, 0, 1024, 728 };

int FindWindow(const char *class_name, const char *window_name)
{
    int found = class_name != NULL && strcmp(class_name, "Shell_TrayWnd") == 0 ? TASKBAR : 0;
    fprintf(stderr, "[win32] FindWindow(%s) = 0x%x\n", class_name ? class_name : "null", found);
    return found;
}

intptr_t FindWindowEx(intptr_t parent, intptr_t child_after, const char *class_name, const char *window_name)
{
    fprintf(stderr, "[win32] FindWindowEx(%s) = 0\n", class_name ? class_name : "null");
    return 0;
}

int ShowWindow(intptr_t hwnd, unsigned int cmd_show)
{
    fprintf(stderr, "[win32] ShowWindow(0x%lx, %s)\n", (long)hwnd,
            cmd_show == 0 ? "SW_HIDE (taskbar hidden)" : cmd_show == 5 ? "SW_SHOW (taskbar shown)" : "other");
    return 1;
}

int SystemParametersInfo(int action, int param, rect_t *rect, int win_ini)
{
    if (action == SPI_GETWORKAREA)
    {
        *rect = work_area;
    }
    else if (action == SPI_SETWORKAREA)
    {
        work_area = *rect;
    }
    else
    {
        fprintf(stderr, "[win32] SystemParametersInfo(%d) not supported\n", action);
        return 0;
    }
    fprintf(stderr, "[win32] SystemParametersInfo(%s) work area %d,%d %dx%d\n",
            action == SPI_GETWORKAREA ? "SPI_GETWORKAREA" : "SPI_SETWORKAREA",
            work_area.x, work_area.y, work_area.width, work_area.height);
    return 1;
}

int SetWindowsHookEx(int id_hook, void *proc, void *instance, int thread_id)
{
    fprintf(stderr, "[win32] SetWindowsHookEx(%d) keyboard hook installed\n", id_hook);
    return 1;
}

int UnhookWindowsHookEx(int hook)
{
    fprintf(stderr, "[win32] UnhookWindowsHookEx(%d) keyboard hook removed\n", hook);
    return 1;
}

int CallNextHookEx(int hook, int code, int wparam, intptr_t lparam)
{
    fprintf(stderr, "[win32] CallNextHookEx(%d, %d) passed on\n", hook, code);
    return 0;
}

void *GetModuleHandle(const char *name)
{
    fprintf(stderr, "[win32] GetModuleHandle(%s)\n", name ? name : "null");
    return (void *)0x400000;
}
