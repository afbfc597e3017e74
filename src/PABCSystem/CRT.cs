namespace CRT
{
	public static class CRT
	{
		public static void ClrScr() => System.Console.Clear();
	}
}
namespace CRT_implementation______
{
	public static class CRT_implementation______
	{
		/// <summary>
		/// The start of the CRT unit, which works on the console from the first line on.
		/// </summary>
		public static void Initialization() => PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
	}
}
