// Namespaces that files of this part name in using lines while taking no type from them
// (cKodyFunkceStatu.cs, cKodyPoskytovatel.cs, cKodyTypuProjektuVazba.cs, cKodyUcelovyZnakKodyRadku.cs;
// cKodKo.cs, cKodPg.cs, cKodHarmonogram.cs, cKodyRadkuSingl.cs ...).
// Declared here so that those using lines resolve within this assembly: an empty namespace declared in
// another assembly (Framework.dll) would not be seen here.
namespace CYVETO.EDS.DataStore.Storeprocedure { }
namespace CYVETO.CYVETOFramework.Global { }
namespace CYVETO.CYVETOFramework.Runner { }
namespace CYVETO.CYVETOFramework.Types { }
namespace CYVETO.Sys.Office { }
namespace CYVETO.Sys.Settings { }
namespace CYVETO.CYVETOFramework.Collections { }
namespace CYVETO.Sys.Exceptions { }
namespace CYVETO.Sys.Security { }
