// Stand-in for the SMath host's API (SMath.Math): only the members the plug-in and its library call.
namespace SMath.Math
{
	public class Store { }
}

namespace SMath.Math.Numeric
{
	/// <summary> A complex number as the host hands it over. </summary>
	public class TNumber
	{
		public double Re;
		public double Im;

		public TNumber(double re, double im)
		{
			Re = re;
			Im = im;
		}
	}
}
