namespace AT
{
	using System;
	using PABCSystem;
	
	public partial class Program
	{
		/// <summary>
		/// Runs one script file line by line. Lines are lowercased and split on single spaces, so
		/// arguments are positional and must not contain spaces.
		/// </summary>
		public static void Perform(Text f)
		{
			string s = "";
			string[] ss;
			bool b = false;
			LPF = f.FullName();
			// Pausing is honoured only here, so a running file finishes its lines before a pause
			// takes hold.
			while (Susp)
				PABCSystem.Sleep(10);
			while (!f.Eof())
			{
				s = f.ReadlnString().ToLower();
				if (Settings.Debag)
					PABCSystem.Writeln(">Line:" + s);
				ss = s.Split(' ');
				if (ss[0] == "key")
				{
					int key = PABCSystem.Round(ParRes(ss[1]));
					int state = PABCSystem.Round(ParRes(ss[2]));
					// Values 1, 2 and 4 are the left, right and middle mouse-button virtual keys
					// and go through mouse_event. Larger values are keyboard keys, with state
					// passed as the keyboard flags.
					if (key > 6)
						keybd_event((byte)key, 69, (uint)state, 0);
					else
						switch (key)
						{
							case 1:
								if (state == 1)
									mouse_event(2, 0, 0, 0, 0);
								else
									mouse_event(4, 0, 0, 0, 0);
								break;
							case 2:
								if (state == 1)
									mouse_event(8, 0, 0, 0, 0);
								else
									mouse_event(16, 0, 0, 0, 0);
								break;
							case 4:
								if (state == 1)
									mouse_event(32, 0, 0, 0, 0);
								else
									mouse_event(64, 0, 0, 0, 0);
								break;
						}
				}
				else if (ss[0] == "sleep")
					PABCSystem.Sleep(PABCSystem.Round(ParRes(ss[1])));
				else if (ss[0] == "next")
				{
					// Ends this file. PFPTL then opens the named file from the library folder.
					PerformFile = PerformDir + "\\" + ss[1];
					break;
				}
				else if (ss[0] == "susp")
				{
					Susp = true;
					if (!Settings.Debag)
						ClrScr();
					PABCSystem.Writeln("приостоновлено скриптом");
					PABCSystem.Writeln("для возобновления выполнения нажмите del");
				}
				else if (ss[0] == "movemouse")
					SetCursorPos(PABCSystem.Round(ParRes(ss[1])), PABCSystem.Round(ParRes(ss[2])));
				else if (ss[0] == "if")
				{
					// Form is: if x op y fileWhenTrue fileWhenFalse. The chosen file runs nested,
					// and this file continues afterwards.
					Text t = null;
					PABCSystem.TextFileInit(ref t);
					double x = ParRes(ss[1]);
					double y = ParRes(ss[3]);
					if (ss[2] == "<")
						b = x < y;
					else if (ss[2] == ">")
						b = x > y;
					else if (ss[2] == "=")
						b = x == y;
					if (b)
						PABCSystem.Reset(t, PerformDir + "\\" + ss[4]);
					else
						PABCSystem.Reset(t, PerformDir + "\\" + ss[5]);
					Perform(t);
					LPF = f.FullName();
					t.Close();
				}
				else if (ss[0] == "gkey")
					SetParameter(ss[2], GetKeyState((byte)PABCSystem.Round(ParRes(ss[1]))) / 128);
				else if (ss[0] == "gcolor")
				{
					var bmp = (System.Drawing.Bitmap)GetImageParameter(ss[1]);
					var c = bmp.GetPixel(PABCSystem.Round(ParRes(ss[2])), PABCSystem.Round(ParRes(ss[3])));
					SetParameter(ss[4], c.R);
					SetParameter(ss[5], c.G);
					SetParameter(ss[6], c.B);
				}
				else if (ss[0] == "gimage")
				{
					// Clearing first keeps the wait below from accepting an older clipboard image.
					System.Windows.Forms.Clipboard.Clear();
					// 44 is the Print Screen virtual key, held for 100 ms. The loop then waits for
					// the image with no timeout.
					keybd_event(44, 69, 1, 0);
					PABCSystem.Sleep(100);
					keybd_event(44, 69, 2, 0);
					while (!System.Windows.Forms.Clipboard.ContainsImage())
						PABCSystem.Sleep(1);
					SetImageParameter(ss[1], System.Windows.Forms.Clipboard.GetImage());
				}
				else if (ss[0] == "scolor")
				{
					// Edits a copy and stores the copy back under the same name. Alpha is always
					// 255.
					var bmp = new System.Drawing.Bitmap(GetImageParameter(ss[1]));
					bmp.SetPixel(PABCSystem.Round(ParRes(ss[2])), PABCSystem.Round(ParRes(ss[3])), System.Drawing.Color.FromArgb(255, PABCSystem.Round(ParRes(ss[4])), PABCSystem.Round(ParRes(ss[5])), PABCSystem.Round(ParRes(ss[6]))));
					SetImageParameter(ss[1], bmp);
				}
				else if (ss[0] == "saveimage")
					GetImageParameter(ss[1]).Save(ss[2]);
				else if (ss[0] == "random")
					SetParameter(ss[1], PABCSystem.Random(PABCSystem.Round(ParRes(ss[2]))));
				else if (ss[0] == "loadimage")
					SetImageParameter(ss[1], new System.Drawing.Bitmap(ss[2]));
				else if (ss[0] == "do")
				{
					Text t = null;
					PABCSystem.TextFileInit(ref t);
					PABCSystem.Reset(t, PerformDir + "\\" + ss[1]);
					Perform(t);
					LPF = f.FullName();
					t.Close();
				}
				else if (ss[0] == "console.write")
				{
					// Adds a snapshot to the display list and also prints it at once.
					int oldLength = WritingParameters != null ? WritingParameters.Length : 0;
					Array.Resize(ref WritingParameters, WritingParameters.Length + 1);
					for (int i = oldLength; i < WritingParameters.Length; i++)
						WritingParameters[i].initialize_properties();
					WritingParameters[WritingParameters.Length - 1] = new FF.Parameter(ss[1], GetParameter(ss[1]));
					PABCSystem.Writeln(ss[1] + "=" + GetParameter(ss[1]).ToString().Replace(',', '.'));
				}
				else if (ss[0] == "console.read")
					SetParameter(ss[1], PABCSystem.ReadlnReal());
				else if (ss[0] == "console.clear")
					Array.Resize(ref WritingParameters, 0);
				else if (ss[0] == "console.update")
					NUO = true;
				else
				{
					// Any other line is treated as name=expression. It is evaluated without
					// ParRes, so an error here reaches PFPTL's handler and ends the run.
					ss = s.Split('=');
					if (ss.Length > 1)
						SetParameter(ss[0], new FF.Func(ss[1]).Complete(Parameters));
				}
			}
		}
		
	}
}
