/*
 * Stand-in for the Windows window manager behind user32.dll, for running Gartevan under Mono on
 * Linux: built as libuser32.so beside Gartevan.exe, where Mono loads it for
 * [DllImport("user32.dll")]. It holds exactly the user32 functions that WorkWindow calls, with
 * their Windows signatures, over Xlib and a window manager that keeps
 * _NET_CLIENT_LIST_STACKING (openbox):
 * - a window handle is an X window id; one inside a managed top-level window stands for it;
 * - Z order is _NET_CLIENT_LIST_STACKING (bottom to top); visible is mapped;
 * - the layered style and its alpha are _NET_WM_WINDOW_OPACITY (alpha x 0x01010101) on the
 *   top-level window; a window without it is opaque.
 */
#include <X11/Xlib.h>
#include <X11/Xatom.h>
#include <stddef.h>

#define GW_HWNDNEXT 2
#define GWL_EXSTYLE (-20)
#define WS_EX_LAYERED 0x80000
#define LWA_ALPHA 2

typedef unsigned long HWND;
typedef int BOOL;
typedef int LONG;
typedef unsigned int UINT;
typedef unsigned int DWORD;
typedef unsigned int COLORREF;
typedef unsigned char BYTE;

static Display *display;
static int failed;

static int ignore_error(Display *d, XErrorEvent *e)
{
	failed = 1;
	return 0;
}

/* Each call runs with its own error handler, so a window that is gone only fails that call
   and Mono's handler stays in force. */
static XErrorHandler begin(void)
{
	if (!display)
		display = XOpenDisplay(NULL);
	failed = 0;
	return XSetErrorHandler(ignore_error);
}

static void end(XErrorHandler previous)
{
	XSync(display, False);
	XSetErrorHandler(previous);
}

/* The root window's stacking list, bottom to top; free it with XFree. */
static Window *stacking(unsigned long *count)
{
	Atom type;
	int format;
	unsigned long after;
	unsigned char *data = NULL;
	*count = 0;
	XGetWindowProperty(display, DefaultRootWindow(display),
		XInternAtom(display, "_NET_CLIENT_LIST_STACKING", False), 0, 65536, False, XA_WINDOW,
		&type, &format, count, &after, &data);
	return (Window *)data;
}

/* The managed top-level window that holds the window, or the window itself. */
static Window toplevel(Window window)
{
	unsigned long count, i;
	Window *list = stacking(&count);
	Window w = window, root, parent, *children;
	unsigned int n;
	while (w) {
		for (i = 0; i < count; i++)
			if (list[i] == w) {
				XFree(list);
				return w;
			}
		if (!XQueryTree(display, w, &root, &parent, &children, &n))
			break;
		if (children)
			XFree(children);
		w = (parent == root) ? 0 : parent;
	}
	if (list)
		XFree(list);
	return window;
}

static Atom opacity_atom(void)
{
	return XInternAtom(display, "_NET_WM_WINDOW_OPACITY", False);
}

/* Reads the opacity property of the top-level window; 0 where it has none. */
static int read_opacity(Window window, unsigned long *value)
{
	Atom type;
	int format;
	unsigned long count, after;
	unsigned char *data = NULL;
	int found = 0;
	if (XGetWindowProperty(display, toplevel(window), opacity_atom(), 0, 1, False, XA_CARDINAL,
		&type, &format, &count, &after, &data) == Success && data && count == 1) {
		*value = *(unsigned long *)data;
		found = 1;
	}
	if (data)
		XFree(data);
	return found;
}

static void write_opacity(Window window, unsigned long value)
{
	XChangeProperty(display, toplevel(window), opacity_atom(), XA_CARDINAL, 32, PropModeReplace,
		(unsigned char *)&value, 1);
}

HWND GetWindow(HWND hWnd, UINT uCmd)
{
	XErrorHandler previous = begin();
	HWND next = 0;
	unsigned long count, i;
	Window top = toplevel(hWnd), *list = stacking(&count);
	for (i = 1; i < count && uCmd == GW_HWNDNEXT; i++)
		if (list[i] == top)
			next = list[i - 1];
	if (list)
		XFree(list);
	end(previous);
	return next;
}

BOOL IsWindowVisible(HWND hWnd)
{
	XErrorHandler previous = begin();
	XWindowAttributes attributes;
	BOOL visible = XGetWindowAttributes(display, toplevel(hWnd), &attributes)
		&& attributes.map_state == IsViewable;
	end(previous);
	return visible && !failed;
}

BOOL IsWindow(HWND hWnd)
{
	XErrorHandler previous = begin();
	XWindowAttributes attributes;
	BOOL exists = XGetWindowAttributes(display, hWnd, &attributes);
	end(previous);
	return exists && !failed;
}

LONG GetWindowLong(HWND hWnd, int nIndex)
{
	XErrorHandler previous = begin();
	unsigned long value;
	LONG style = (nIndex == GWL_EXSTYLE && read_opacity(hWnd, &value)) ? WS_EX_LAYERED : 0;
	end(previous);
	return style;
}

/* Only the layered bit of the extended style is kept: setting it makes the window layered at
   full opacity, clearing it deletes the property. */
LONG SetWindowLong(HWND hWnd, int nIndex, LONG dwNewLong)
{
	LONG old = GetWindowLong(hWnd, nIndex);
	XErrorHandler previous = begin();
	if (nIndex == GWL_EXSTYLE) {
		if ((dwNewLong & WS_EX_LAYERED) && !(old & WS_EX_LAYERED))
			write_opacity(hWnd, 0xFFFFFFFFUL);
		else if (!(dwNewLong & WS_EX_LAYERED))
			XDeleteProperty(display, toplevel(hWnd), opacity_atom());
	}
	end(previous);
	return old;
}

BOOL GetLayeredWindowAttributes(HWND hWnd, COLORREF *pcrKey, BYTE *pbAlpha, DWORD *pdwFlags)
{
	XErrorHandler previous = begin();
	unsigned long value;
	BOOL layered = read_opacity(hWnd, &value);
	end(previous);
	if (layered) {
		*pcrKey = 0;
		*pbAlpha = (BYTE)(value >> 24);
		*pdwFlags = LWA_ALPHA;
	}
	return layered;
}

BOOL SetLayeredWindowAttributes(HWND hWnd, COLORREF crKey, BYTE bAlpha, DWORD dwFlags)
{
	BOOL layered = (GetWindowLong(hWnd, GWL_EXSTYLE) & WS_EX_LAYERED) != 0;
	XErrorHandler previous = begin();
	if (layered && (dwFlags & LWA_ALPHA))
		write_opacity(hWnd, bAlpha * 0x01010101UL);
	end(previous);
	return layered;
}
