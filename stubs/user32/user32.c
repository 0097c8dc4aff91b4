/* Stand-in for the four Windows user32 functions that MainForm imports, for Mono on Linux,
 * where there is no Windows system menu. It keeps a count of the items appended to a menu. */

static int appended;

void *GetSystemMenu(void *hWnd, int bRevert)
{
    return hWnd;
}

int EnableMenuItem(void *hMenu, unsigned int uIdEnableItem, unsigned int uEnable)
{
    return 0;
}

int AppendMenu(void *hMenu, int uFlags, int uIdNewItem, const char *lpNewItem)
{
    appended++;
    return 1;
}

int GetMenuItemCount(void *hMenu)
{
    return appended;
}
