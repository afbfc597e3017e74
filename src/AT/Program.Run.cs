namespace AT
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using PABCSystem;
	using System.IO;
	using System.Threading;
	
	public partial class Program
	{
		
		/// <summary>
		/// Reads Settings.txt, picks a library folder, starts the script and key threads, then
		/// redraws the console on request.
		/// </summary>
		public static void Run()
		{
			Text f = null;
			try
			{
				PABCSystem.TextFileInit(ref f);
				PABCSystem.Reset(f, "Settings.txt");
				// The first token of Settings.txt must be true or false.
				Settings.Debag = f.ReadBoolean();
				f.ReadlnString();
				f.Close();
				PerformDir = "lib";
				// Keeps offering subfolders until the current folder has Main.txt, so nested
				// folders can be walked down.
				while (!System.IO.File.Exists(System.IO.Path.Combine(PerformDir, "Main.txt")))
				{
					IEnumerable<string> t = System.IO.Directory.EnumerateDirectories(PerformDir);
					if (t.Count() == 0)
						throw new Exception("папка " + PerformDir + " пуста");
					while (true)
						try
						{
							PABCSystem.Writeln("выберите папку/библиотеку");
							for (int i = 0; i <= t.Count() - 1; i++)
							{
								string s = t.ElementAt(i);
								string[] ss = s.Split('\\');
								PABCSystem.Writeln(i + ":" + ss[ss.Length - 1]);
							}
							PerformDir = t.ElementAt(PABCSystem.ReadlnInteger());
							ClrScr();
							break;
						}
						catch (Exception e)
						{
							ClrScr();
							PABCSystem.Writeln("такой ответ не принимается!");
							if (Settings.Debag)
							{
								PABCSystem.Writeln("точнее:");
								PABCSystem.Writeln(e);
							}
							PABCSystem.Writeln();
						}
				}
				// Starts paused, so scripts wait for the first Delete press.
				Susp = true;
				PerformThread = new Thread(PFPTL);
				// Windows Forms Clipboard calls in gimage need an STA thread.
				PerformThread.SetApartmentState(ApartmentState.STA);
				PerformThread.Start();
				DCTTread = new Thread(DCT);
				DCTTread.Start();
				while (true)
				{
					// Redraws only when NUO is set, checked every 100 ms.
					while (!NUO)
						PABCSystem.Sleep(100);
					NUO = false;
					if (!Settings.Debag)
						ClrScr();
					if (Susp)
					{
						PABCSystem.Writeln("приостоновлено");
						PABCSystem.Writeln("для возобновления выполнения нажмите del");
					}
					else
					{
						PABCSystem.Writeln("включено");
						PABCSystem.Writeln("для приостоновки выполнения нажмите del");
					}
					PABCSystem.Writeln();
					// The script thread replaces the array on console.write and console.clear, so the
					// loop reads one array throughout.
					FF.Parameter[] shown = WritingParameters;
					for (int j = 0; j <= shown.Length - 1; j++)
						PABCSystem.Writeln(shown[j].name + "=" + shown[j].data.ToString().Replace(',', '.'));
				}
			}
			catch (Exception e)
			{
				PABCSystem.Writeln();
				PABCSystem.Writeln("упс! возникла ошибка");
				PABCSystem.Writeln(e);
				PABCSystem.Readln();
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
		}
	}
}
