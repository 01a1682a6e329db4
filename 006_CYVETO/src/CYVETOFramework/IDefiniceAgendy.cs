/*
 * Contract made of settable string properties, among them AssemblyName and ClassName, plus a
 * ParametryProAgendu Parms object, all read and written through implementers.
 */
namespace CYVETO.CYVETOFramework
{
    public interface IDefiniceAgendy
    {

        string ID { get; set; }
        string Label { get; set; }
        string Description { get; set; }
        string Picture { get; set; }
        string AssemblyName { get; set; }
        string ClassName { get; set; }
        string IDNadrizenaAgenda { get; set; }
        string GuidProFrmWorking { get; set; }
        CYVETO.CYVETOFramework.ParametryProAgendu Parms { get; set; }

    }
}
