#region Using directives

using System.Data;
using System.Windows.Forms;

#endregion

namespace ImportInGear
{
	/// <summary>
	/// This interface can be used by the programmer to fix the DataSet as necessary before
	/// handing it over to ImportInGear for final processing - e.g. creation of a bde.
	/// </summary>
	public interface IFixInGearDataSet
	{
		/// <summary>
		/// Inspect and/or modify and/or augment the DataSet before ImportInGear saves it to disk.
		/// </summary>
		/// <param name="DS2Fix">
		/// The DataSet created by ImportInGear, with reference to another XML file.
		/// e.g. ref/Translog.xml.
		/// </param>
		/// <param name="parentObj">
		/// This is the instance of the object that implements IFixInGearDataSet
		/// </param>
		void FixDS(ref DataSet DS2Fix, object parentObj);
	}
}
