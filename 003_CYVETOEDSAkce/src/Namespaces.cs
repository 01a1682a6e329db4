// Namespaces that files of this part name in using lines while taking no type from them
// (cBilanceRoky.cs, cRidiciDokumentaceIndikator.cs, cRidiciDokumentaceBilance.cs, cProjekt_Proxy.cs,
// cBilanceGridSingle_Proxy.cs, cDeletedRecords.cs, cIndikator.cs, cRidiciDokumentace.cs).
// Declared here so that those using lines resolve within this assembly: an empty namespace declared in
// another assembly (Framework.dll) would not be seen here (NHibernate is outside code
// of which cRidiciDokumentaceBilance.cs uses nothing; an empty namespace adds nothing to the assembly).
namespace CYVETO.EDS.Administrace { }
namespace CYVETO.EDS.Base.Dataset { }
namespace CYVETO.EDS.Base.Rozhrani.Akce { }
namespace CYVETO.EDS.Base.Services.Base { }
namespace CYVETO.EDS.Cards.Guide { }
namespace CYVETO.EDS.Ciselniky_proxy { }
namespace CYVETO.EDS.Kody { }
namespace CYVETO.CYVETOCommunication.XMLSerialization { }
namespace CYVETO.CYVETOAccess { }
namespace NHibernate.Criterion { }
namespace CYVETO.CYVETOFramework.CNI { }
namespace CYVETO.CYVETOFramework.Zuzie.Core { }
namespace CYVETO.Sys.Core { }
namespace CYVETO.Sys.Framework { }
