namespace AT
{
	using PABCSystem;
	
	
	public partial class Program
	{
		
		public static void InitializeGlobals()
		{
			// Empty rather than null, because PFPTL compares PerformFile with "" and paths are
			// built by concatenation.
			PerformFile = "";
			LPF = "";
			PerformDir = "";
		}
	}
}
