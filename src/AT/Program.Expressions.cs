namespace AT
{
	using System;
	using PABCSystem;
	
	public partial class Program
	{
		/// <summary>
		/// Evaluates an expression over the current variables. On error it prints the file and
		/// expression, waits for Enter, and returns 0.
		/// </summary>
		public static double ParRes(string s)
		{
			double result = 0;
			try
			{
				result = new FF.Func(s).Complete(Parameters);
				if (Settings.Debag)
				{
					PABCSystem.Writeln(">Func:" + new FF.Func(s).Debag());
					PABCSystem.Writeln(">Parameters:", Parameters);
					PABCSystem.Writeln(">Result:" + result.ToString().Replace(',', '.'));
				}
			}
			catch (Exception e)
			{
				PABCSystem.Writeln();
				PABCSystem.Writeln("упс! возникла ошибка при чтении фаила " + LPF);
				PABCSystem.Writeln(s);
				PABCSystem.Writeln(FF.Func.Prepare(s));
				PABCSystem.Writeln(e);
				PABCSystem.Readln();
			}
			return result;
		}
	}
}
