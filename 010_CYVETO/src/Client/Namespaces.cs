// Namespaces that files of 010 Client, CYVETOFramework, LanbeVan, Servis, Sestavy and WinControls/Agendy,
// Filter, Report name in using lines while taking no type from them (AgendaGrid.cs, CYVETOErrors.cs,
// InfoWindow.cs, AgendaSestavy.cs, frmSeznamAgend.cs, SpustenaAgenda.cs, frmFilterProGrid*.cs, Utility.cs,
// frmReports.cs, frmImportKriterii.cs, FilterSluzby.cs, DataProHistorii.cs, frmUzivatelskeSchranky.cs,
// FrmChangePassword.cs, panelProNadpis.cs).
// Declared here so that those using lines resolve within this assembly (Framework.dll).
namespace CYVETO.CYVETOFramework.BaseRights { }
namespace CYVETO.CYVETOFramework.Data { }
namespace CYVETO.CYVETOFramework.NewClasses { }
namespace CYVETO.CYVETOFramework.Values { }
namespace CYVETO.Prizpusobeni.Events { }
namespace CYVETO.Prizpusobeni.Messages { }
namespace CYVETO.Prizpusobeni.Prostredi { }
namespace CYVETO.TypeConvertors { }
namespace CYVETO.WebServices { }
namespace CYVETO.WinControls.AvDevExpress { }
namespace CYVETO.WinControls.Basic.Agendy { }
namespace CYVETO.WinControls.BasicFilterPanels { }
namespace CYVETO.WinControls.BindElements { }
namespace CYVETO.WinControls.Controls { }
namespace CYVETO.WinControls.Data { }
namespace CYVETO.WinControls.DevExpressProbihac { }
namespace CYVETO.WinControls.Document { }
namespace CYVETO.WinControls.Errors { }
namespace CYVETO.WinControls.Events { }
namespace CYVETO.WinControls.FiltrPanels { }
namespace CYVETO.WinControls.Messages { }
namespace CYVETO.WinControls.Reports { }
namespace CYVETO.WinControls.Seznamy { }
namespace CYVETO.WinControls.WinFormControls { }
namespace CYVETO.WinControls.Wizards { }
namespace CYVETO.XAMLControls.Tree { }
namespace CYVETO.ZaltevexSkladoweProgramy { }
namespace CYVETOSharedClasses { }
namespace Microsoft.ApplicationBlocks.Data { }
namespace XMLSoft { }
