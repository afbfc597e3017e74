namespace AT
{
	using System;
	using PABCSystem;
	using System.Runtime.InteropServices;
	
	public partial class Program
	{
		public static string PerformFile;
		public static string LPF;
		public static string PerformDir;
		/// <summary>
		/// Pause flag shared by the script thread, the Delete-key thread and the display loop; a
		/// script waits on it only when a file starts running.
		/// </summary>
		public static bool Susp;
		/// <summary>
		/// Set by any thread to ask the display loop in Run to redraw once; the loop clears it.
		/// </summary>
		public static bool NUO;
		/// <summary>
		/// Script variables, searched by name in order; the first match wins.
		/// </summary>
		public static FF.Parameter[] Parameters;
		public static ImageParameter[] ImageParameters;
		/// <summary>
		/// Display list redrawn by Run: one name/value snapshot per console.write, so a value shown
		/// is the value at the time it was written.
		/// </summary>
		public static FF.Parameter[] WritingParameters;
		public static System.Threading.Thread PerformThread;
		public static System.Threading.Thread DCTTread;
		public static bool Initialized;
		
		[DllImport("User32.dll", EntryPoint = "mouse_event", CharSet = CharSet.Ansi)]
		public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, uint dwExtraInfo);
		
		/// <summary>
		/// In dwFlags, 1 marks an extended key and 2 a key release; 0 is a plain key press.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "keybd_event", CharSet = CharSet.Ansi)]
		public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);
		
		[DllImport("User32.dll", EntryPoint = "SetCursorPos", CharSet = CharSet.Ansi)]
		public static extern int SetCursorPos(int x, int y);
		
		/// <summary>
		/// Callers divide by 128, so the result is 1 when bit 7 of the returned byte is set and 0
		/// otherwise.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "GetKeyState", CharSet = CharSet.Ansi)]
		public static extern byte GetKeyState(byte nVirtKey);
		
		[DllImport("User32.dll", EntryPoint = "GetDesktopWindow", CharSet = CharSet.Ansi)]
		public static extern IntPtr GetDesktopWindow();
		
		[DllImport("User32.dll", EntryPoint = "GetWindowRect", CharSet = CharSet.Ansi)]
		public static extern int GetWindowRect(IntPtr hWnd, ref System.Drawing.Rectangle lpRect);
		
		public static void Main()
		{
			// The runtime must be set up before anything reads or writes the console.
			InitializeRuntime();
			InitializeGlobals();
			// Run only leaves by killing the process or by looping forever.
			Run();
			PABCSystem_implementation______.PABCSystem_implementation______.Finalization();
		}
		
		public static void ClrScr()
		{
			CRT.CRT.ClrScr();
		}
	}
}
