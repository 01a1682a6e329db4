/*
 * Contract with one method that hands out a Windows Forms Control.
 */
using System.Runtime;
using System.Xml.Serialization;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CYVETO.CYVETOFramework
{
    public interface IHlavickaDokladu
    {
        Control GetDokladForm();
    }
}
