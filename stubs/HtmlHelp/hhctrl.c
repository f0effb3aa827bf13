/* Stand-in for the HTML Help control (hhctrl.ocx) under Mono on Linux: there is no help viewer here, so every
   request returns at once. The last command and the last keyword looked up are kept, so a caller can see what
   was asked for (HtmlHelpStandInLastCommand, HtmlHelpStandInLastKeyword). */
#include <string.h>

#define HH_GET_WIN_TYPE 0x0005
#define HH_KEYWORD_LOOKUP 0x000D

struct hh_aklink
{
    int cbStruct;
    int fReserved;
    const char* pszKeywords;
};

static unsigned int last_command = 0xFFFFFFFFu;
static char last_keyword[1024];

static int request(unsigned int command)
{
    last_command = command;
    /* No help window exists: asking for a window type finds none. */
    return command == HH_GET_WIN_TYPE ? -1 : 0;
}

int HtmlHelpW(int caller, const void* file, unsigned int command, void* data)
{
    return request(command);
}

int HtmlHelpA(int caller, const char* file, unsigned int command, void* data)
{
    if (command == HH_KEYWORD_LOOKUP && data != 0)
    {
        const struct hh_aklink* link = (const struct hh_aklink*)data;
        strncpy(last_keyword, link->pszKeywords ? link->pszKeywords : "", sizeof(last_keyword) - 1);
    }
    return request(command);
}

unsigned int HtmlHelpStandInLastCommand(void)
{
    return last_command;
}

const char* HtmlHelpStandInLastKeyword(void)
{
    return last_keyword;
}
