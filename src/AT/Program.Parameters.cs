namespace AT
{
	using System;
	using PABCSystem;
	
	public partial class Program
	{
		
		/// <summary>
		/// Updates the first variable with this name, or appends a new one. Names are matched
		/// exactly; Perform lowercases script lines, so script names arrive in lowercase.
		/// </summary>
		public static void SetParameter(string name, double data)
		{
			bool b = true;
			for (int i = 0; i <= Parameters.Length - 1; i++)
				if (Parameters[i].name == name)
				{
					Parameters[i].data = data;
					b = false;
					break;
				}
			if (b)
			{
				int oldLength = Parameters != null ? Parameters.Length : 0;
				Array.Resize(ref Parameters, Parameters.Length + 1);
				// New slots get initialize_properties() before their name and value are set.
				for (int i = oldLength; i < Parameters.Length; i++)
					Parameters[i].initialize_properties();
				Parameters[Parameters.Length - 1].name = name;
				Parameters[Parameters.Length - 1].data = data;
			}
		}
		
		/// <summary>
		/// Same update-or-append rule as SetParameter, for images; a replaced image is disposed.
		/// </summary>
		public static void SetImageParameter(string name, System.Drawing.Image data)
		{
			bool b = true;
			for (int i = 0; i <= ImageParameters.Length - 1; i++)
				if (ImageParameters[i].name == name)
				{
					ImageParameters[i].data.Dispose();
					ImageParameters[i].data = data;
					b = false;
					break;
				}
			if (b)
			{
				int oldLength = ImageParameters != null ? ImageParameters.Length : 0;
				Array.Resize(ref ImageParameters, ImageParameters.Length + 1);
				for (int i = oldLength; i < ImageParameters.Length; i++)
					ImageParameters[i].initialize_properties();
				ImageParameters[ImageParameters.Length - 1].name = name;
				ImageParameters[ImageParameters.Length - 1].data = data;
			}
		}
		
		/// <summary>
		/// An unknown name gives 0, which cannot be told apart from a stored 0.
		/// </summary>
		public static double GetParameter(string name)
		{
			double result = 0;
			for (int i = 0; i <= Parameters.Length - 1; i++)
				if (Parameters[i].name == name)
				{
					result = Parameters[i].data;
					break;
				}
			return result;
		}
		
		/// <summary>
		/// An unknown name gives null, so callers that use the result directly throw.
		/// </summary>
		public static System.Drawing.Image GetImageParameter(string name)
		{
			System.Drawing.Image result = null;
			for (int i = 0; i <= ImageParameters.Length - 1; i++)
				if (ImageParameters[i].name == name)
				{
					result = ImageParameters[i].data;
					break;
				}
			return result;
		}
	}
}
