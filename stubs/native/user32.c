/* Stand-in for user32.dll's ReleaseCapture and SendMessage, which 001 (frmCancelar,
   frmCancelarBD, frmConfiguracion) calls to drag its borderless windows. They do nothing. */
#include <stdint.h>

void ReleaseCapture(void) { }
void SendMessage(void *hwnd, int msg, int wparam, int lparam) { (void)hwnd; (void)msg; (void)wparam; (void)lparam; }
