/*
 * Stand-in for Windows' user32.dll: the two entries that the library's list view code calls,
 * SendMessage (list-view and header messages) and GetScrollPos. Built into libuser32.so by
 * stubs/user32.targets and copied beside the example and the tests, where Mono looks for
 * "user32.dll" before falling back to its own libMonoSupportW.so.
 *
 * Mono's ListView is drawn in managed code and has no native control behind its handle, so this
 * library keeps, for each window handle it is sent, the state that these messages write and read:
 * the extended list-view style and a header whose items hold their format flags. Nothing here
 * reaches Mono's own controls: it cannot scroll a list or read its scroll bars or column order.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>

#define LVM_FIRST 0x1000
#define LVM_GETHEADER (LVM_FIRST + 31)
#define LVM_SETEXTENDEDLISTVIEWSTYLE (LVM_FIRST + 54)
#define LVM_GETEXTENDEDLISTVIEWSTYLE (LVM_FIRST + 55)
#define LVM_GETCOLUMNORDERARRAY (LVM_FIRST + 59)
#define HDM_FIRST 0x1200
#define HDM_GETITEM (HDM_FIRST + 11)
#define HDM_SETITEM (HDM_FIRST + 12)
#define HDI_FORMAT 0x4
#define HDF_STRING 0x4000

/* The header item record as the callers lay it out (HDITEM without the later state field). */
typedef struct
{
    unsigned int mask;
    int cxy;
    void *pszText;
    void *hbm;
    int cchTextMax;
    int fmt;
    intptr_t lParam;
    int iImage;
    int iOrder;
    unsigned int type;
    void *pvFilter;
} HDITEM;

/* A list view's header; its address is the header's handle. */
typedef struct
{
    int count;
    int *fmt;
} header;

typedef struct
{
    intptr_t hwnd;
    unsigned int ext_style;
    header *hdr;
} window;

static window *windows;
static int window_count;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* The record of a list window; created on first use when create is set, else NULL if unknown. */
static window *find_window(intptr_t hwnd, int create)
{
    for (int i = 0; i < window_count; i++)
        if (windows[i].hwnd == hwnd)
            return &windows[i];
    if (!create)
        return NULL;
    window *grown = realloc(windows, sizeof(window) * (window_count + 1));
    if (grown == NULL)
        return NULL;
    windows = grown;
    window *w = &windows[window_count++];
    w->hwnd = hwnd;
    w->ext_style = 0;
    w->hdr = NULL;
    return w;
}

/* The header whose handle this is, or NULL when no list view gave out that handle. */
static header *find_header(intptr_t hwnd)
{
    for (int i = 0; i < window_count; i++)
        if (windows[i].hdr != NULL && (intptr_t)windows[i].hdr == hwnd)
            return windows[i].hdr;
    return NULL;
}

/* Item index of a header, added on first use with the format of a new text column. */
static int *header_format(header *h, int index)
{
    if (index >= h->count)
    {
        int *grown = realloc(h->fmt, sizeof(int) * (index + 1));
        if (grown == NULL)
            return NULL;
        for (int i = h->count; i <= index; i++)
            grown[i] = HDF_STRING;
        h->fmt = grown;
        h->count = index + 1;
    }
    return &h->fmt[index];
}

static intptr_t header_message(header *h, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    HDITEM *item = (HDITEM *)lParam;
    int index = (int)wParam;
    int *fmt;
    if (item == NULL || index < 0 || (item->mask & ~HDI_FORMAT) != 0)
        return 0; /* only the format is kept */
    if ((item->mask & HDI_FORMAT) == 0)
        return 1;
    fmt = header_format(h, index);
    if (fmt == NULL)
        return 0;
    if (msg == HDM_GETITEM)
        item->fmt = *fmt;
    else
        *fmt = item->fmt;
    return 1;
}

static intptr_t list_message(window *w, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    unsigned int old;
    switch (msg)
    {
    case LVM_GETEXTENDEDLISTVIEWSTYLE:
        return w->ext_style;
    case LVM_SETEXTENDEDLISTVIEWSTYLE:
    {
        /* wParam masks the bits to change; zero means all of them. The old style is returned. */
        unsigned int mask = wParam == 0 ? ~0u : (unsigned int)wParam;
        old = w->ext_style;
        w->ext_style = (old & ~mask) | ((unsigned int)lParam & mask);
        return old;
    }
    case LVM_GETCOLUMNORDERARRAY:
    {
        /* Mono's column order is out of reach: a host that sets AllowColumnReorder gets creation
           order here, whatever order the user dragged the columns into. */
        int count = (int)wParam;
        int *order = (int *)lParam;
        if (order == NULL || count < 0)
            return 0;
        for (int i = 0; i < count; i++)
            order[i] = i;
        return 1;
    }
    case LVM_GETHEADER:
        if (w->hdr == NULL)
            w->hdr = calloc(1, sizeof(header));
        return (intptr_t)w->hdr;
    default:
        return 0; /* a message this stand-in does not know, as an unhandled message answers */
    }
}

intptr_t SendMessage(intptr_t hWnd, unsigned int msg, intptr_t wParam, intptr_t lParam)
{
    intptr_t result = 0;
    if (hWnd == 0)
        return 0;
    pthread_mutex_lock(&lock);
    if (msg == HDM_GETITEM || msg == HDM_SETITEM)
    {
        header *h = find_header(hWnd);
        if (h != NULL)
            result = header_message(h, msg, wParam, lParam);
    }
    else if (msg >= LVM_FIRST && msg < HDM_FIRST)
    {
        window *w = find_window(hWnd, 1);
        if (w != NULL)
            result = list_message(w, msg, wParam, lParam);
    }
    pthread_mutex_unlock(&lock);
    return result;
}

/* A list's scroll bars are Mono's managed ones, out of reach here: no position is known, so 0, as
   for a window without that bar. LVM_SCROLL falls to the unknown messages and fails. */
int GetScrollPos(intptr_t hWnd, int bar)
{
    return 0;
}
