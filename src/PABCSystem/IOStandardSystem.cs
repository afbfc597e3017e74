namespace PABCSystem
{
	using System;
	using System.Linq;
	using System.Text;
	
	using System.Diagnostics;
	using System.Numerics;
	
	public class IOStandardSystem : IOSystem
	{
		internal int state;
		internal int sym;
		
		/// <summary>
		/// Drops a peeked character so the next read goes to the console.
		/// </summary>
		public void Clrsym() => state = 0;
		/// <summary>
		/// One-character lookahead: state 1 means sym holds a character read but not yet consumed.
		/// Repeated peeks return the same one.
		/// </summary>
		public virtual int peek()
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
			  PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			if (state == 1)
			  return sym;
			else
			{
			  state = 1;
			  sym = Console.Read();
			  
			  return sym;
			}
		}
		
		/// <summary>
		/// Consumes the peeked character if there is one; otherwise reads straight from the
		/// console.
		/// </summary>
		public virtual char read_symbol()
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
			  PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			char result;
			if (state == 1)
			{
			  state = 0;
			  result = (char)sym;
			  sym = -1;
			}
			else
			  result = (char)Console.Read();
			
			return result;
		}
		
		public virtual void read(ref int x) => x = Convert.ToInt32(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		
		public virtual void read(ref double x) => x = Convert.ToDouble(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem(), PABCSystem_implementation______.PABCSystem_implementation______.nfi);
		
		public virtual void read(ref char x) => x = PABCSystem.CurrentIOSystem.read_symbol();
		
		/// <summary>
		/// Reads up to a line end or the end of input. In the else branch the terminator is left in the
		/// lookahead, so a following readln consumes it.
		/// </summary>
		public virtual void read(ref string x)
		{
			if (PABCSystem_implementation______.PABCSystem_implementation______.IsWDE())
			{
			  var sb = new System.Text.StringBuilder();
			  char s = read_symbol();
			  if ((s != '\r') && (s != '\n'))
			  {
			    sb.Append(s);
			    s = (char)peek();
			  }
			  while ((s != '\r') && (s != '\n') && (peek() >= 0))
			  {
			    s = read_symbol();
			    sb.Append(s);
			    s = (char)peek();
			  }
			  x = sb.ToString();
			}
			else
			{
			  var sb = new System.Text.StringBuilder();
			  char s = (char)peek();
			  while ((s != '\r') && (s != '\n') && (peek() >= 0))
			  {
			    s = read_symbol();
			    if ((s != '\r') && (s != '\n'))
			      sb.Append(s);
			    s = (char)peek();
			  }
			  x = sb.ToString();
			}
		}
		
		public virtual void read(ref byte x) => x = Convert.ToByte(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		
		public virtual void read(ref sbyte x) => x = Convert.ToSByte(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		
		public virtual void read(ref short x) => x = Convert.ToInt16(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		
		public virtual void read(ref ushort x) => x = Convert.ToUInt16(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		
		public virtual void read(ref uint x) => x = Convert.ToUInt32(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		
		public virtual void read(ref long x) => x = Convert.ToInt64(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		
		public virtual void read(ref ulong x) => x = Convert.ToUInt64(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem());
		
		public virtual void read(ref float x) => x = Convert.ToSingle(PABCSystem_implementation______.PABCSystem_implementation______.read_lexem(), PABCSystem_implementation______.PABCSystem_implementation______.nfi);
		
		/// <summary>
		/// Accepts only true or false in any letter case; anything else throws FormatException.
		/// </summary>
		public virtual void read(ref bool x)
		{
			string s = PABCSystem_implementation______.PABCSystem_implementation______.read_lexem().ToLower();
			if (s == "true") x = true;
			else
			if (s == "false") x = false;
			else
			  throw new FormatException("Входная строка имела неверный формат");
		}
		/// <summary>
		/// Discards input up to and including the next '\n', or to the end of input.
		/// </summary>
		public virtual void readln()
		{
			while ((PABCSystem.CurrentIOSystem.read_symbol() != '\n') && (PABCSystem.CurrentIOSystem.peek() >= 0)) ;
		}
		
		public virtual void write(object obj)
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
			  PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			System.Console.Write(PABCSystem_implementation______.PABCSystem_implementation______.StructuredObjectToString(obj, 0));
		}
		
		public virtual unsafe void write(void* p) => write(PABCSystem.PointerToString(p));
		
		public virtual void writeln()
		{
			if (!PABCSystem_implementation______.PABCSystem_implementation______.console_alloc)
			  PABCSystem_implementation______.PABCSystem_implementation______.AllocConsole();
			System.Console.WriteLine();
			// Line breaks are also sent to the debug output.
			System.Diagnostics.Debug.WriteLine("");
		}
		
		
	}
}
