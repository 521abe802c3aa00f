/*
 * Stand-in for Windows' psapi.dll on Linux/Mono, built into libpsapi.dll.so beside the
 * assemblies (see native.targets). It exports only EmptyWorkingSet, which always succeeds.
 * The stand-in desktop is in user32.c.
 */
#include <stdint.h>

int EmptyWorkingSet(intptr_t process)
{
    (void)process;
    return 1;
}
