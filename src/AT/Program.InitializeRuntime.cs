namespace AT
{
	using PABCSystem;
	
	
	public partial class Program
	{
		
		public static void InitializeRuntime()
		{
			// The flag makes repeat calls do nothing, so the config entries are added only once.
			if (!Initialized)
			{
				Initialized = true;
				PABCSystem.IsConsoleApplication = true;
				PABCSystem.__CONFIG__.Add("locale", "ru");
				PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
				PABCSystem_implementation______.PABCSystem_implementation______.Initialization();
				CRT_implementation______.CRT_implementation______.Initialization();
			}
		}
	}
}
