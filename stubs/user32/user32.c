/*
 * Stand-in for the six functions AT imports from Windows' User32.dll, for Linux.
 * It is not User32: it does their work on the X display (DISPLAY) with Xlib and XTest,
 * so key presses and pointer moves really happen there. Built as libUser32.so beside AT.exe,
 * where Mono looks for "User32.dll".
 */
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>
#include <pthread.h>

static Display *display;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* The script thread and the Delete-key thread call in at once: one connection, one caller at a time. */
static Display *take(void)
{
    pthread_mutex_lock(&lock);
    if (!display)
        display = XOpenDisplay(NULL);
    return display;
}

static void give(void)
{
    if (display)
        XFlush(display);
    pthread_mutex_unlock(&lock);
}

/* The X key of a Windows virtual-key code, or 0 where it has none. */
static KeySym keysym_of(int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x70 && vk <= 0x7B) return XK_F1 + (vk - 0x70);
    switch (vk) {
    case 8: return XK_BackSpace;
    case 9: return XK_Tab;
    case 13: return XK_Return;
    case 16: return XK_Shift_L;
    case 17: return XK_Control_L;
    case 18: return XK_Alt_L;
    case 27: return XK_Escape;
    case 32: return XK_space;
    case 37: return XK_Left;
    case 38: return XK_Up;
    case 39: return XK_Right;
    case 40: return XK_Down;
    case 44: return XK_Print;
    case 46: return XK_Delete;
    }
    return 0;
}

/* flags 2 releases the key; anything else presses it. */
void keybd_event(unsigned char vk, unsigned char scan, unsigned int flags, unsigned int extra)
{
    Display *d = take();
    KeySym sym = keysym_of(vk);
    KeyCode code = d && sym ? XKeysymToKeycode(d, sym) : 0;
    if (code)
        XTestFakeKeyEvent(d, code, !(flags & 2), CurrentTime);
    give();
}

/* 2/4 left down/up, 8/16 right, 32/64 middle. */
void mouse_event(unsigned int flags, unsigned int dx, unsigned int dy, unsigned int data, unsigned int extra)
{
    static const struct { unsigned int flag; int button; int down; } events[] = {
        {2, 1, 1}, {4, 1, 0}, {8, 3, 1}, {16, 3, 0}, {32, 2, 1}, {64, 2, 0}};
    Display *d = take();
    for (int i = 0; d && i < 6; i++)
        if (flags & events[i].flag)
            XTestFakeButtonEvent(d, events[i].button, events[i].down, CurrentTime);
    give();
}

int SetCursorPos(int x, int y)
{
    Display *d = take();
    if (d)
        XWarpPointer(d, None, DefaultRootWindow(d), 0, 0, 0, 0, x, y);
    give();
    return d != NULL;
}

/* 128 while the key, or for 1, 2 and 4 the left, right and middle button, is down. */
short GetKeyState(unsigned char vk)
{
    short state = 0;
    KeySym sym = keysym_of(vk);
    Display *d = take();
    if (d && (vk == 1 || vk == 2 || vk == 4)) {
        Window root, child;
        int rx, ry, wx, wy;
        unsigned int mask = 0;
        XQueryPointer(d, DefaultRootWindow(d), &root, &child, &rx, &ry, &wx, &wy, &mask);
        unsigned int button = vk == 1 ? Button1Mask : vk == 2 ? Button3Mask : Button2Mask;
        state = (mask & button) ? 128 : 0;
    } else if (d && sym) {
        char keys[32];
        KeyCode code = XKeysymToKeycode(d, sym);
        XQueryKeymap(d, keys);
        state = code && (keys[code / 8] & (1 << (code % 8))) ? 128 : 0;
    }
    give();
    return state;
}

void *GetDesktopWindow(void)
{
    Display *d = take();
    Window root = d ? DefaultRootWindow(d) : 0;
    give();
    return (void *)root;
}

/* left, top, right, bottom */
int GetWindowRect(void *window, int rect[4])
{
    Window root;
    int x = 0, y = 0;
    unsigned int width = 0, height = 0, border, depth;
    Display *d = take();
    int ok = d && XGetGeometry(d, (Window)window, &root, &x, &y, &width, &height, &border, &depth);
    give();
    rect[0] = x;
    rect[1] = y;
    rect[2] = x + (int)width;
    rect[3] = y + (int)height;
    return ok;
}
