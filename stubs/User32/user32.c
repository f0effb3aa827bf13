/* Stand-in for user32's SendMessage and ShowScrollBar under Mono on Linux. SendMessage is for the parts that send
 * WM_SETREDRAW to pause and resume a control's painting (011's GuiUtils): Mono's Windows Forms paints by itself, so
 * the message is taken and answered with 0, as Windows does for WM_SETREDRAW. ShowScrollBar is for 024's file list,
 * which hides its horizontal scroll bar: Mono's list view lays out its own scroll bars, so the request is taken and
 * answered with success. Mono finds libuser32.so by the DllImport's name (user32.dll). */
#include <stdint.h>

int32_t SendMessage(void *hWnd, int32_t msg, int32_t wParam, intptr_t lParam)
{
    (void)hWnd;
    (void)msg;
    (void)wParam;
    (void)lParam;
    return 0;
}

int32_t ShowScrollBar(void *hWnd, int32_t wBar, int32_t bShow)
{
    (void)hWnd;
    (void)wBar;
    (void)bShow;
    return 1;
}
