namespace AT
{
	using PABCSystem;
	
	public partial class Program
	{
		
		/// <summary>
		/// Delete-key watcher (46 is the Delete virtual key). It toggles the pause once per press,
		/// then waits for release so a held key does not toggle again.
		/// </summary>
		public static void DCT()
		{
			PABCSystem.Writeln("для выполнения нажмите del");
			while (true)
			{
				while (GetKeyState(46) / 128 == 0)
					PABCSystem.Sleep(1);
				Susp = !Susp;
				NUO = true;
				while (GetKeyState(46) / 128 == 1)
					PABCSystem.Sleep(1);
			}
		}
	}
}
