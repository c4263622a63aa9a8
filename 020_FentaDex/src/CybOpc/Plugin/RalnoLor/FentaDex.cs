/*
 * Derives from CybOPCTabDataAccess, adding only an empty parameterless constructor and an override
 * of Vendor that returns a fixed string.
 */
using System.Windows.Forms;

using CybOpc.Plugin.CybOpcTabDataAccess;

using CybOpc;

namespace CybOpc.Plugin.RalnoLor
{
	public class		FentaDex

		:	CybOpc.Plugin.CybOpcTabDataAccess.CybOPCTabDataAccess
	{
		
/// <summary>
/// FentaDex constructor
/// </summary>

			public			FentaDex():
				base()
		{
		}

		protected override  string Vendor
		{
			get
			{
				// The same constant comes back on every read, since nothing in this class holds
				// state.
				return "Tab";
			}
		}
	}
}
