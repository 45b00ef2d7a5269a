/*
 * Stand-in for the two user32.dll functions that Form1 calls, built as libuser32.so, which is
 * where Mono looks user32.dll up. It works over X11, on the display that Windows Forms uses:
 * FindWindow returns the first window, walking down from the root, whose title (_NET_WM_NAME or
 * WM_NAME) equals the name; PostMessage turns WM_CLOSE into the WM_DELETE_WINDOW client message,
 * which Mono's Windows Forms handles as a close. Other messages are not posted.
 */
#include <X11/Xlib.h>
#include <string.h>

#define WM_CLOSE 0x0010

static Display *display;

static int IgnoreError(Display *d, XErrorEvent *e)
{
    return 0;
}

static int HasTitle(Window w, const char *name)
{
    Atom type;
    int format, same = 0;
    unsigned long count, after;
    unsigned char *value = NULL;
    char *wm_name = NULL;

    if (XGetWindowProperty(display, w, XInternAtom(display, "_NET_WM_NAME", False), 0, 1024, False,
                           XInternAtom(display, "UTF8_STRING", False), &type, &format, &count,
                           &after, &value) == Success && value) {
        same = strcmp((char *)value, name) == 0;
        XFree(value);
    }
    if (!same && XFetchName(display, w, &wm_name) && wm_name) {
        same = strcmp(wm_name, name) == 0;
        XFree(wm_name);
    }
    return same;
}

static Window Find(Window w, const char *name)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int count = 0;

    if (HasTitle(w, name))
        return w;
    if (XQueryTree(display, w, &root, &parent, &children, &count)) {
        for (unsigned int i = 0; i < count && !found; i++)
            found = Find(children[i], name);
        if (children)
            XFree(children);
    }
    return found;
}

void *FindWindow(const char *class_name, const char *window_name)
{
    if (!display)
        display = XOpenDisplay(NULL);
    if (!display || !window_name)
        return NULL;

    XErrorHandler old = XSetErrorHandler(IgnoreError);  /* a window may go while it is walked */
    Window found = Find(DefaultRootWindow(display), window_name);
    XSync(display, False);
    XSetErrorHandler(old);
    return (void *)found;
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    XEvent event;

    if (!display || msg != WM_CLOSE)
        return 0;
    memset(&event, 0, sizeof event);
    event.xclient.type = ClientMessage;
    event.xclient.window = (Window)hwnd;
    event.xclient.message_type = XInternAtom(display, "WM_PROTOCOLS", False);
    event.xclient.format = 32;
    event.xclient.data.l[0] = XInternAtom(display, "WM_DELETE_WINDOW", False);
    event.xclient.data.l[1] = CurrentTime;
    XSendEvent(display, (Window)hwnd, False, NoEventMask, &event);
    XFlush(display);
    return 1;
}
