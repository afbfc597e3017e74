namespace PABCSystem
{
	using System.Numerics;
	
	/// <summary>
	/// Either the int bounds or the object bounds are filled, depending on the constructor; the
	/// other pair keeps its default value.
	/// </summary>
	public struct Diapason
	{
		public int low, high; public object clow, chigh;
		public void init()
		{
		}
		
		public void init1()
		{
		}
		
		public Diapason(int _low, int _high) : this()
		{
			init();
			this.low = _low;
			this.high = _high;
		}
		public Diapason(object _low, object _high) : this()
		{
			init();
			this.clow = _low;
			this.chigh = _high;
		}
	}
}
