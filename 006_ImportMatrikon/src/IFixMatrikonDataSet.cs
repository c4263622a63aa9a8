/*
 * Filter contract: rework a DataSet passed by reference, and split one field into device and
 * address.
 */
using System.Data;

namespace ImportMatrikon
{
	public interface IFixMatrikonDataSet
	{
		void FixDS(ref DataSet thisdataset, object parentObj);
		bool ParseAliasName(string FieldToParse, ref string DeviceName, ref string DataItemAddress);
	}
}
