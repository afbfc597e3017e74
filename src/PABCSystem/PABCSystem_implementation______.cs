namespace PABCSystem_implementation______
{
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Reflection;
	using System.Threading;
	using PABCSystem;
	
	/// <summary>
	/// Start and end of the runtime, and the helpers that IOStandardSystem and TypedSet share.
	/// </summary>
	public static class PABCSystem_implementation______
	{
		public static bool console_alloc;
		public static NumberFormatInfo nfi = NumberFormatInfo.InvariantInfo;
		
		public static void AllocConsole() => console_alloc = true;
		
		/// <summary>
		/// Started from a shell, so reading takes the plain-console branch.
		/// </summary>
		public static bool IsWDE() => false;
		
		/// <summary>
		/// Skips spaces and line ends, then reads up to the next one; gives "" at the end of input.
		/// </summary>
		public static string read_lexem()
		{
			IOSystem io = PABCSystem.CurrentIOSystem;
			while (io.peek() >= 0 && char.IsWhiteSpace((char)io.peek()))
				io.read_symbol();
			var sb = new System.Text.StringBuilder();
			while (io.peek() >= 0 && !char.IsWhiteSpace((char)io.peek()))
				sb.Append(io.read_symbol());
			return sb.ToString();
		}
		
		/// <summary>
		/// Strings as they are, reals with '.', arrays as [a,b], a struct's fields as (f1,f2).
		/// </summary>
		public static string StructuredObjectToString(object o, int n)
		{
			if (o is string s) return s;
			if (o is double d) return d.ToString(nfi);
			if (o is Array a)
				return "[" + string.Join(",", a.Cast<object>().Select(e => StructuredObjectToString(e, n + 1))) + "]";
			var t = o?.GetType();
			if (t != null && t.IsValueType && !t.IsPrimitive && !t.IsEnum)
				return "(" + string.Join(",", t.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(fi => StructuredObjectToString(fi.GetValue(o), n + 1))) + ")";
			return o?.ToString() ?? "nil";
		}
		
		/// <summary>
		/// Small integers are kept as int, so a set finds a byte among ints.
		/// </summary>
		public static object convert_elem(object elem) =>
			elem is byte || elem is sbyte || elem is short || elem is ushort ? Convert.ToInt32(elem) : elem;
		
		public static string FormatStr(object elem) => StructuredObjectToString(elem, 0);
		
		public static void Initialization()
		{
			PABCSystem.CurrentIOSystem = new IOStandardSystem();
			var culture = new CultureInfo((string)PABCSystem.__CONFIG__["full_locale"]);
			CultureInfo.DefaultThreadCurrentCulture = culture;
			Thread.CurrentThread.CurrentCulture = culture;
			PABCSystem.rnd = new Random();
		}
		
		public static void Finalization() => Console.Out.Flush();
	}
}
