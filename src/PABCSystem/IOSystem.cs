namespace PABCSystem
{
	/// <summary>
	/// The console as the runtime reads and writes it; PABCSystem.CurrentIOSystem holds the one in use.
	/// </summary>
	public interface IOSystem
	{
		int peek();
		char read_symbol();
		void read(ref int x);
		void read(ref double x);
		void readln();
		void write(object obj);
		void writeln();
	}
}
