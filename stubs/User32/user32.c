/* Stand-in for user32's SendMessage under Mono on Linux, for the parts that send WM_SETREDRAW to pause and resume
 * a control's painting (011's GuiUtils): Mono's Windows Forms paints by itself, so the message is taken and
 * answered with 0, as Windows does for WM_SETREDRAW. Mono finds libuser32.so by the DllImport's name (user32.dll). */
#include <stdint.h>

int32_t SendMessage(void *hWnd, int32_t msg, int32_t wParam, intptr_t lParam)
{
    (void)hWnd;
    (void)msg;
    (void)wParam;
    (void)lParam;
    return 0;
}
