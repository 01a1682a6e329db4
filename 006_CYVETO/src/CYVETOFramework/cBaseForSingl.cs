using CYVETO.Sys;
using System.Security.Permissions;
using System.Windows.Forms;
using CYVETO.Prizpusobeni.WCFServiceStorage;
namespace CYVETO.CYVETOFramework
{
	public class cBaseForSingl
	{
		public cBaseForSingl()
		{
		}
	}
}
