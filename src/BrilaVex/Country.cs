using System.Windows.Forms;

namespace BrilaVex
{
	#region Country
	/// <summary>
	/// All the different country sites targeted
	/// </summary>
	public enum Country
	{
		/// <summary>
		/// Explicit values keep stored or cast numbers mapped to the same site.
		/// </summary>
		USA		= 0,
		Canada	= 1,
		UK		= 2,
		Australia	= 3
	};
	#endregion
}
