/* Stand-in for user32's keyboard functions under Mono on Linux (GetKeyboardLayout, MapVirtualKeyEx, ToAsciiEx):
   one US keyboard layout; virtual keys of letters, digits, space and the digit/letter scan codes of that layout. */
#include <stdint.h>
#include <string.h>

#define US_LAYOUT ((void *)0x04090409)

void *GetKeyboardLayout(uint32_t idThread)
{
    return US_LAYOUT;
}

static const char *sLetterRow = "QWERTYUIOPASDFGHJKLZXCVBNM";
static const unsigned char sLetterScan[26] = { 0x10, 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18, 0x19,
                                               0x1e, 0x1f, 0x20, 0x21, 0x22, 0x23, 0x24, 0x25, 0x26,
                                               0x2c, 0x2d, 0x2e, 0x2f, 0x30, 0x31, 0x32 };

/* MAPVK_VK_TO_VSC (0): the scan code of a virtual key; 0 for keys this layout does not map. */
uint32_t MapVirtualKeyEx(uint32_t uCode, uint32_t uMapType, void *dwhkl)
{
    if (uMapType != 0)
        return 0;
    if (uCode >= 'A' && uCode <= 'Z')
        return sLetterScan[strchr(sLetterRow, (int)uCode) - sLetterRow];
    if (uCode >= '1' && uCode <= '9')
        return 0x02 + (uCode - '1');
    if (uCode == '0')
        return 0x0b;
    if (uCode == 0x20)
        return 0x39;
    return 0;
}

/* The character of a letter, digit or space key (shift gives capitals, control a control character); 0 otherwise. */
int ToAsciiEx(uint32_t wVirtKey, uint32_t wScanCode, const unsigned char *lpKeyState, uint32_t *lpChar, uint32_t uFlags, void *dwhkl)
{
    int shift = lpKeyState != 0 && (lpKeyState[0x10] & 0x80) != 0;
    int control = lpKeyState != 0 && (lpKeyState[0x11] & 0x80) != 0;
    if (wScanCode == 0)
        return 0;
    if (wVirtKey >= 'A' && wVirtKey <= 'Z')
        *lpChar = control ? wVirtKey - 'A' + 1 : (shift ? wVirtKey : wVirtKey + ('a' - 'A'));
    else if ((wVirtKey >= '0' && wVirtKey <= '9') || wVirtKey == 0x20)
        *lpChar = control ? 0 : wVirtKey;
    else
        return 0;
    return 1;
}
