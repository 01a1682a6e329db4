/*
 * An empty public base class that declares only a parameterless constructor.
 */
using CYVETO.Sys;
using System.Security.Permissions;
using System.Windows.Forms;
namespace CYVETO.CYVETOFramework
{
	public class cBaseForSingl
	{
		public cBaseForSingl()
		{
		}
	}
}
