namespace AT
{
	using System;
	using PABCSystem;
	
	public partial class Program
	{
		
		/// <summary>
		/// Body of the script thread: resets state, runs Main.txt, follows the chain of next files,
		/// then kills the process.
		/// </summary>
		public static void PFPTL()
		{
			Text f = null;
			PABCSystem.TextFileInit(ref f);
			System.Drawing.Rectangle r = default(System.Drawing.Rectangle);
			try
			{
				int oldLength = Parameters != null ? Parameters.Length : 0;
				Array.Resize(ref Parameters, 2);
				for (int i = oldLength; i < Parameters.Length; i++)
					Parameters[i].initialize_properties();
				GetWindowRect(GetDesktopWindow(), ref r);
				// ww and wh are the desktop size rounded to even numbers. For example, a height of
				// 1079 gives 1079/2 = 539.5, rounded to 540, times 2 = 1080.
				Parameters[0] = new FF.Parameter("ww", PABCSystem.Round(r.Width / 2d) * 2);
				Parameters[1] = new FF.Parameter("wh", PABCSystem.Round(r.Height / 2d) * 2);
				Array.Resize(ref ImageParameters, 0);
				Array.Resize(ref WritingParameters, 0);
				PABCSystem.Reset(f, PerformDir + "\\Main.txt");
				PerformFile = "";
				Perform(f);
				f.Close();
				// Each next sets PerformFile, so the loop ends only when a file finishes without
				// one.
				while (PerformFile != "")
				{
					PABCSystem.Reset(f, PerformFile);
					PerformFile = "";
					Perform(f);
					f.Close();
				}
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
			catch (Exception e)
			{
				PABCSystem.Writeln();
				PABCSystem.Writeln("упс! возникла ошибка при чтении " + LPF);
				PABCSystem.Writeln(e);
				PABCSystem.Readln();
				System.Diagnostics.Process.GetCurrentProcess().Kill();
			}
		}
	}
	
}
