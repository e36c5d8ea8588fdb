/* Stand-in for Windows CE's coredll (the box's system library), with the one entry point the server
 * reaches here: RegFlushKey, which 082's Platform calls after it writes a registry value. Mono keeps
 * its registry in files, so there is nothing to flush: it answers ERROR_SUCCESS (0). Nothing else is
 * exported and no library is linked in, so every other coredll call still fails (entry point not found).
 * Build: gcc -shared -fPIC -nostdlib -o stubs/coredll/libcoredll.so stubs/coredll/coredll.c */

int RegFlushKey(unsigned int hKey)
{
    return 0;
}
