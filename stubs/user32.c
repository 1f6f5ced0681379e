/* Stand-in for the Windows user32 calls the launcher makes (not user32 itself):
   built as libuser32.so beside GarroTix.exe. FindWindow looks up a window by its
   title on the X display, ShowWindow and SetWindowPos map and raise it;
   ReleaseCapture and SendMessage (the window drag) do nothing. */
#include <X11/Xlib.h>
#include <string.h>

static Display *OpenDisplay(void)
{
    static Display *display = NULL;
    if (display == NULL)
        display = XOpenDisplay(NULL);
    return display;
}

static int HasTitle(Display *display, Window window, const char *title)
{
    Atom type;
    int format, found = 0;
    unsigned long count, after;
    unsigned char *name = NULL;
    if (XGetWindowProperty(display, window, XInternAtom(display, "_NET_WM_NAME", False), 0, 1024, False,
                           XInternAtom(display, "UTF8_STRING", False), &type, &format, &count, &after, &name) == Success && name != NULL)
    {
        found = strcmp((char *)name, title) == 0;
        XFree(name);
    }
    return found;
}

static Window FindByTitle(Display *display, Window window, const char *title, int depth)
{
    Window root, parent, *children = NULL, found = 0;
    unsigned int count, i;
    if (HasTitle(display, window, title))
        return window;
    if (depth == 0 || !XQueryTree(display, window, &root, &parent, &children, &count))
        return 0;
    for (i = 0; i < count && found == 0; i++)
        found = FindByTitle(display, children[i], title, depth - 1);
    if (children != NULL)
        XFree(children);
    return found;
}

void *FindWindow(const char *className, const char *windowName)
{
    Display *display = OpenDisplay();
    if (display == NULL || windowName == NULL)
        return NULL;
    return (void *)FindByTitle(display, DefaultRootWindow(display), windowName, 2);
}

int ShowWindow(void *window, int cmdShow)
{
    Display *display = OpenDisplay();
    if (display == NULL || window == NULL)
        return 0;
    XMapRaised(display, (Window)window);
    XFlush(display);
    return 1;
}

int SetWindowPos(void *window, int insertAfter, int x, int y, int width, int height, int flags)
{
    return ShowWindow(window, 5);
}

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *window, int message, int wParam, int lParam)
{
    return 0;
}
