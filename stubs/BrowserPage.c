/* Stand-in for the WebGL page that the game runs in: openWindow is what src/Plugins/OpenWindow.jslib
   gives the real build (window.open). Here the page keeps the URL so a run can read it back. */
#include <string.h>

static char openedUrl[2048];

void openWindow(const char *url)
{
	strncpy(openedUrl, url, sizeof openedUrl - 1);
}

const char *lastOpenedWindow(void)
{
	return openedUrl;
}
