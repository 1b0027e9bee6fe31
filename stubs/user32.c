/* Stand-in for user32's RegisterHotKey and UnregisterHotKey: there is no Windows desktop here.
   It keeps each registration (window, id, modifiers, key) in a table and answers success, so that
   the program starts; WM_HOTKEY is never sent by it. Built without the C library:
   gcc -m32 -shared -fPIC -nostdlib -o libuser32.so stubs/user32.c */
#define MAX_HOTKEYS 64

struct hotkey { void *hwnd; int id, modifiers, key, used; };
static struct hotkey hotkeys[MAX_HOTKEYS];

int __attribute__((stdcall)) RegisterHotKey(void *hwnd, int id, int modifiers, int key)
{
    int i, free_slot = -1;
    for (i = 0; i < MAX_HOTKEYS; i++) {
        if (hotkeys[i].used && hotkeys[i].modifiers == modifiers && hotkeys[i].key == key)
            return 0; /* the combination is taken */
        if (!hotkeys[i].used && free_slot < 0)
            free_slot = i;
    }
    if (free_slot < 0)
        return 0;
    hotkeys[free_slot].hwnd = hwnd;
    hotkeys[free_slot].id = id;
    hotkeys[free_slot].modifiers = modifiers;
    hotkeys[free_slot].key = key;
    hotkeys[free_slot].used = 1;
    return 1;
}

int __attribute__((stdcall)) UnregisterHotKey(void *hwnd, int id)
{
    int i;
    for (i = 0; i < MAX_HOTKEYS; i++)
        if (hotkeys[i].used && hotkeys[i].hwnd == hwnd && hotkeys[i].id == id) {
            hotkeys[i].used = 0;
            return 1;
        }
    return 0;
}
