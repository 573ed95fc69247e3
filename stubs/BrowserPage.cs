// Host side of the WebGL page stand-in (BrowserPage.c, built as lib__Internal.so): reads back the URL
// that the game last opened with openWindow.
using System;
using System.Runtime.InteropServices;

public static class BrowserPage
{
	[DllImport("__Internal")]
	static extern IntPtr lastOpenedWindow();

	public static string LastOpened
	{
		get { return Marshal.PtrToStringUTF8(lastOpenedWindow()); }
	}
}
