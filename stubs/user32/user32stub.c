/* Stand-in for the two user32.dll calls of PronunciationEditor's phoneme list dialog
 * (GetSystemMenu, RemoveMenu), which Mono has no user32 for. Mapped by the program's
 * PronunciationEditor.exe.config dllmap. There is no system menu: GetSystemMenu gives none and
 * RemoveMenu removes nothing. */
#include <stdint.h>

void *GetSystemMenu(void *hwnd, int revert) { (void)hwnd; (void)revert; return 0; }

void *RemoveMenu(void *menu, uint32_t position, uint32_t flags) { (void)menu; (void)position; (void)flags; return 0; }
