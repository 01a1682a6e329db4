/*
 * Delegate type taking a string uid and an IDefiniceAgendy and returning nothing.
 */
namespace CYVETO.CYVETOFramework
{
    public delegate void AgendaClickDelegate(string uid, CYVETO.CYVETOFramework.IDefiniceAgendy agenda);
}
