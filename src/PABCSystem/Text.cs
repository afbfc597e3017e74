namespace PABCSystem
{
	using System.IO;
	using System.Numerics;
	
	/// <summary>
	/// Thin wrappers over the PABCSystem file routines.
	/// </summary>
	public sealed class Text
	{
		internal System.IO.StreamWriter sw;
		internal System.IO.FileInfo fi;
		internal System.IO.StreamReader sr;
				
		public void init()
		{
		}
		/// <summary>
		/// Throws unless fi has been set, which happens when the file is opened.
		/// </summary>
		public string FullName()
		{
			return fi.FullName;
		}
		
		public bool Eof() => PABCSystem.Eof(this);
		
		public string ReadlnString()
		{
			return PABCSystem.ReadlnString(this);
		}
		public void Close() => PABCSystem.Close(this);
		
		public bool ReadBoolean() => PABCSystem.ReadBoolean(this);
		
		
	}
}
