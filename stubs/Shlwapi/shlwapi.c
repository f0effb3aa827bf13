/* Stand-in for shlwapi's StrCmpLogicalW (Windows) under Mono on Linux: compares two UTF-16 strings as the
   shell sorts names, ignoring case and taking runs of digits by their number value ("Port2" < "Port10"). */
#include <stdint.h>

static uint16_t upper(uint16_t c)
{
    return (c >= 'a' && c <= 'z') ? (uint16_t)(c - 'a' + 'A') : c;
}

static int isdigit16(uint16_t c)
{
    return c >= '0' && c <= '9';
}

int StrCmpLogicalW(const uint16_t *a, const uint16_t *b)
{
    if (a == 0 || b == 0)
    {
        return a == b ? 0 : (a == 0 ? -1 : 1);
    }
    while (*a && *b)
    {
        if (isdigit16(*a) && isdigit16(*b))
        {
            const uint16_t *sa, *sb;
            int la = 0, lb = 0, i;
            while (*a == '0') a++;
            while (*b == '0') b++;
            sa = a; sb = b;
            while (isdigit16(a[la])) la++;
            while (isdigit16(b[lb])) lb++;
            if (la != lb)
            {
                return la < lb ? -1 : 1;
            }
            for (i = 0; i < la; i++)
            {
                if (sa[i] != sb[i])
                {
                    return sa[i] < sb[i] ? -1 : 1;
                }
            }
            a += la;
            b += lb;
            continue;
        }
        if (upper(*a) != upper(*b))
        {
            return upper(*a) < upper(*b) ? -1 : 1;
        }
        a++;
        b++;
    }
    return *a ? 1 : (*b ? -1 : 0);
}
