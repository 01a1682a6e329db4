// Namespace that files of this part name in using lines while taking no type from it
// (AkceZamcenaException.cs, cIsprofinCommunicationSingle_Proxy.cs, cIsprofinMain.cs,
// cIsprofinPodAkceCommunication.cs, cZamekProgram.cs).
// Declared here as well so that those using lines resolve within this assembly: the empty declaration in
// Framework.dll (010 Client/Namespaces.cs) is not seen from here, as an empty namespace leaves nothing in
// the assembly.
namespace CYVETO.CYVETOFramework.Data { }
