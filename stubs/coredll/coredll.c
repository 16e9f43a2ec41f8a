/*
 * Stand-in for the Windows CE system libraries coredll.dll and aygshell.dll, which exist only on
 * the device. It holds the functions the collector program calls through P/Invoke; Mono maps the
 * library names to this file with the dllmap entries in Klient.exe.config.
 */
#include <stdint.h>
#include <sys/utsname.h>

#define SPI_GETPLATFORMTYPE 0x101

/* The platform type: the name of this operating system (e.g. "Linux"), as UTF-16. */
int SystemParametersInfoW(uint32_t action, uint32_t size, uint16_t *buffer, uint32_t winIni)
{
    struct utsname name;
    uint32_t i;
    if (action != SPI_GETPLATFORMTYPE || buffer == 0 || size == 0 || uname(&name) != 0)
        return 0;
    for (i = 0; i + 1 < size && name.sysname[i] != 0; i++)
        buffer[i] = (uint16_t)(unsigned char)name.sysname[i];
    buffer[i] = 0;
    return 1;
}

/* No sound device is driven from here: the call fails and the program goes on silently. */
int PlaySound(const uint16_t *sound, void *module, int flags)
{
    return 0;
}

/* Window styles belong to the device's window manager; here a window has none to change. */
int GetWindowLong(void *window, int index)
{
    return 0;
}

int SetWindowLong(void *window, int index, int value)
{
    return 0;
}

/* Each call gets the next number from the range Windows uses for registered messages; names are not kept. */
uint32_t RegisterWindowMessage(const uint16_t *name)
{
    static uint32_t next = 0xC000;
    return next++;
}

/* There is no device kernel to ask: the call fails. */
int KernelIoControl(int code, void *in, int inSize, uint8_t *out, int outSize, int *returned)
{
    return 0;
}

/* aygshell: full screen is the window manager's business on a desktop; reported as done. */
int SHFullScreen(void *window, int state)
{
    return 1;
}
