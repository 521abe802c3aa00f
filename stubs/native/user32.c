/*
 * Stand-in for Windows' user32.dll on Linux/Mono, built into libuser32.dll.so beside the
 * assemblies (see native.targets). It exports only the functions the program declares, with
 * their Windows signatures (BOOL = int, handles and message parameters pointer-sized, W strings
 * UTF-16), and answers them from a desktop of windows listed in a text file.
 *
 * Desktop file: named by the environment variable USER32_DESKTOP and (re)loaded whenever the
 * variable's value differs from the path loaded. One window per line:
 *     <pid> <visible 0|1> <exstyle, decimal or 0x hex> <owner line number or 0> <title...>
 * The title is the UTF-8 rest of the line after one space and may be empty. Blank lines and lines
 * starting with '#' are skipped and not counted. The window on the n-th counted line (n from 1)
 * has handle 0x10000 + n and the rectangle left = top = 100 + 10n, width 640, height 480.
 *
 * Handles it does not know (Mono's own forms) get the failure or zero answer. PostMessageW
 * (WM_CLOSE) removes a window; SetForegroundWindow and BringWindowToTop make it the foreground
 * window. Hot keys are kept apart from the desktop and refuse a modifiers+key combination that
 * another registration holds.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define HANDLE_BASE 0x10000
#define GWL_EXSTYLE (-20)
#define GWL_STYLE (-16)
#define WS_VISIBLE 0x10000000
#define GW_OWNER 4
#define SW_HIDE 0
#define WM_CLOSE 0x0010
#define SWP_NOSIZE 0x0001
#define SWP_NOMOVE 0x0002
#define MOD_NOREPEAT 0x4000

typedef struct
{
    int32_t left, top, right, bottom;
} RECT;

typedef struct
{
    int present;
    uint32_t pid;
    int visible;
    uint32_t exstyle;
    int owner;
    RECT rect;
    uint16_t *title;
    int title_length;
} Window;

typedef struct
{
    intptr_t hwnd;
    int id;
    uint32_t modifiers;
    uint32_t vk;
} HotKey;

static char *loaded_path;
static Window *windows;
static int window_count;
static intptr_t foreground;
static HotKey *hot_keys;
static int hot_key_count;

/* Decodes UTF-8 into a new NUL-terminated UTF-16 string; bad bytes become U+FFFD. */
static uint16_t *to_utf16(const char *s, int *length)
{
    size_t n = strlen(s);
    uint16_t *out = malloc((2 * n + 1) * sizeof(uint16_t));
    int count = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p)
    {
        uint32_t c = *p++;
        int extra = c >= 0xF8 ? -1 : c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : c >= 0x80 ? -1 : 0;
        if (extra < 0)
        {
            c = 0xFFFD;
            extra = 0;
        }
        else if (extra > 0)
        {
            c &= 0x3F >> extra;
        }
        for (; extra > 0; extra--)
        {
            if ((*p & 0xC0) != 0x80)
            {
                c = 0xFFFD;
                break;
            }
            c = (c << 6) | (*p++ & 0x3F);
        }
        if (c >= 0x10000 && c <= 0x10FFFF)
        {
            c -= 0x10000;
            out[count++] = (uint16_t)(0xD800 + (c >> 10));
            out[count++] = (uint16_t)(0xDC00 + (c & 0x3FF));
        }
        else
        {
            out[count++] = (uint16_t)(c > 0xFFFF ? 0xFFFD : c);
        }
    }
    out[count] = 0;
    *length = count;
    return out;
}

static void clear_desktop(void)
{
    for (int i = 0; i < window_count; i++)
    {
        free(windows[i].title);
    }
    free(windows);
    windows = NULL;
    window_count = 0;
    foreground = 0;
    free(loaded_path);
    loaded_path = NULL;
}

/* Parses one counted line into w; a line that does not parse leaves no window. */
static void parse_window(char *line, int n, Window *w)
{
    unsigned long pid;
    int visible, owner, used = 0;
    char style[32];
    memset(w, 0, sizeof(*w));
    if (sscanf(line, "%lu %d %31s %d%n", &pid, &visible, style, &owner, &used) != 4)
    {
        return;
    }
    int hex = style[0] == '0' && (style[1] == 'x' || style[1] == 'X');
    const char *title = line + used;
    if (*title == ' ')
    {
        title++;
    }
    w->present = 1;
    w->pid = (uint32_t)pid;
    w->visible = visible != 0;
    w->exstyle = (uint32_t)strtoul(hex ? style + 2 : style, NULL, hex ? 16 : 10);
    w->owner = owner;
    w->rect.left = 100 + 10 * n;
    w->rect.top = 100 + 10 * n;
    w->rect.right = w->rect.left + 640;
    w->rect.bottom = w->rect.top + 480;
    w->title = to_utf16(title, &w->title_length);
}

static void load_desktop(const char *path)
{
    clear_desktop();
    if (path == NULL)
    {
        return;
    }
    loaded_path = strdup(path);
    FILE *file = fopen(path, "r");
    if (file == NULL)
    {
        return;
    }
    char *line = NULL;
    size_t capacity = 0;
    while (getline(&line, &capacity, file) >= 0)
    {
        line[strcspn(line, "\r\n")] = 0;
        if (line[strspn(line, " \t")] == 0 || line[0] == '#')
        {
            continue;
        }
        windows = realloc(windows, (window_count + 1) * sizeof(Window));
        window_count++;
        parse_window(line, window_count, &windows[window_count - 1]);
    }
    free(line);
    fclose(file);
}

/* Returns the window behind hwnd, reloading the desktop first if the variable changed. */
static Window *find(intptr_t hwnd)
{
    const char *path = getenv("USER32_DESKTOP");
    if ((path == NULL) != (loaded_path == NULL) || (path != NULL && strcmp(path, loaded_path) != 0))
    {
        load_desktop(path);
    }
    intptr_t n = hwnd - HANDLE_BASE;
    if (n < 1 || n > window_count || !windows[n - 1].present)
    {
        return NULL;
    }
    return &windows[n - 1];
}

/* Calls the callback once per window, in file order, until it returns 0. */
int EnumWindows(int (*callback)(intptr_t hwnd, intptr_t lparam), intptr_t lparam)
{
    find(0);
    /* Handles are collected first, so the callback may close windows or switch desktops. */
    int count = window_count;
    intptr_t *handles = malloc((count + 1) * sizeof(intptr_t));
    int found = 0;
    for (int i = 0; i < count; i++)
    {
        if (windows[i].present)
        {
            handles[found++] = HANDLE_BASE + i + 1;
        }
    }
    int result = 1;
    for (int i = 0; i < found && result; i++)
    {
        result = callback(handles[i], lparam) != 0;
    }
    free(handles);
    return result;
}

int GetWindowTextLengthW(intptr_t hwnd)
{
    Window *w = find(hwnd);
    return w ? w->title_length : 0;
}

/* Copies at most maxCount - 1 characters and a NUL; returns the characters copied. */
int GetWindowTextW(intptr_t hwnd, uint16_t *text, int maxCount)
{
    Window *w = find(hwnd);
    if (text == NULL || maxCount <= 0)
    {
        return 0;
    }
    int count = 0;
    if (w != NULL)
    {
        count = w->title_length < maxCount - 1 ? w->title_length : maxCount - 1;
        memcpy(text, w->title, count * sizeof(uint16_t));
    }
    text[count] = 0;
    return count;
}

int IsWindowVisible(intptr_t hwnd)
{
    Window *w = find(hwnd);
    return w ? w->visible : 0;
}

int32_t GetWindowLongW(intptr_t hwnd, int index)
{
    Window *w = find(hwnd);
    if (w == NULL)
    {
        return 0;
    }
    if (index == GWL_EXSTYLE)
    {
        return (int32_t)w->exstyle;
    }
    if (index == GWL_STYLE)
    {
        return w->visible ? WS_VISIBLE : 0;
    }
    return 0;
}

/* Only GW_OWNER is answered: the owner's handle while the owner exists. */
intptr_t GetWindow(intptr_t hwnd, uint32_t command)
{
    Window *w = find(hwnd);
    if (w == NULL || command != GW_OWNER || w->owner == 0)
    {
        return 0;
    }
    intptr_t owner = HANDLE_BASE + w->owner;
    return find(owner) ? owner : 0;
}

/* Writes the window's process id and returns a thread id derived from the handle. */
uint32_t GetWindowThreadProcessId(intptr_t hwnd, uint32_t *processId)
{
    Window *w = find(hwnd);
    if (w == NULL)
    {
        return 0;
    }
    if (processId != NULL)
    {
        *processId = w->pid;
    }
    return (uint32_t)hwnd;
}

int IsIconic(intptr_t hwnd)
{
    return 0;
}

/* SW_HIDE hides the window, any other command shows it; returns whether it was visible. */
int ShowWindow(intptr_t hwnd, int command)
{
    Window *w = find(hwnd);
    if (w == NULL)
    {
        return 0;
    }
    int was_visible = w->visible;
    w->visible = command != SW_HIDE;
    return was_visible;
}

int SetForegroundWindow(intptr_t hwnd)
{
    if (find(hwnd) == NULL)
    {
        return 0;
    }
    foreground = hwnd;
    return 1;
}

intptr_t GetForegroundWindow(void)
{
    return find(foreground) ? foreground : 0;
}

int BringWindowToTop(intptr_t hwnd)
{
    return SetForegroundWindow(hwnd);
}

/* No window answers a message, WM_GETICON included. */
intptr_t SendMessageW(intptr_t hwnd, uint32_t message, uintptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* WM_CLOSE removes the window; other messages to a known window are accepted and dropped. */
int PostMessageW(intptr_t hwnd, uint32_t message, uintptr_t wParam, intptr_t lParam)
{
    Window *w = find(hwnd);
    if (w == NULL)
    {
        return 0;
    }
    if (message == WM_CLOSE)
    {
        w->present = 0;
        if (foreground == hwnd)
        {
            foreground = 0;
        }
    }
    return 1;
}

int GetWindowRect(intptr_t hwnd, RECT *rect)
{
    Window *w = find(hwnd);
    if (w == NULL || rect == NULL)
    {
        return 0;
    }
    *rect = w->rect;
    return 1;
}

/* Moves and sizes the window as the flags allow; z-order and activation are not modelled. */
int SetWindowPos(intptr_t hwnd, intptr_t insertAfter, int x, int y, int cx, int cy, uint32_t flags)
{
    Window *w = find(hwnd);
    if (w == NULL)
    {
        return 0;
    }
    int width = w->rect.right - w->rect.left;
    int height = w->rect.bottom - w->rect.top;
    if (!(flags & SWP_NOMOVE))
    {
        w->rect.left = x;
        w->rect.top = y;
    }
    if (!(flags & SWP_NOSIZE))
    {
        width = cx;
        height = cy;
    }
    w->rect.right = w->rect.left + width;
    w->rect.bottom = w->rect.top + height;
    return 1;
}

/* Refuses a modifiers+key combination another registration holds; MOD_NOREPEAT is ignored. */
int RegisterHotKey(intptr_t hwnd, int id, uint32_t modifiers, uint32_t vk)
{
    modifiers &= ~MOD_NOREPEAT;
    for (int i = 0; i < hot_key_count; i++)
    {
        if (hot_keys[i].modifiers == modifiers && hot_keys[i].vk == vk)
        {
            return 0;
        }
    }
    hot_keys = realloc(hot_keys, (hot_key_count + 1) * sizeof(HotKey));
    hot_keys[hot_key_count++] = (HotKey){ hwnd, id, modifiers, vk };
    return 1;
}

/* Frees the registrations of (hwnd, id); 0 if there is none. */
int UnregisterHotKey(intptr_t hwnd, int id)
{
    int kept = 0;
    for (int i = 0; i < hot_key_count; i++)
    {
        if (hot_keys[i].hwnd != hwnd || hot_keys[i].id != id)
        {
            hot_keys[kept++] = hot_keys[i];
        }
    }
    int freed = kept < hot_key_count;
    hot_key_count = kept;
    return freed;
}
