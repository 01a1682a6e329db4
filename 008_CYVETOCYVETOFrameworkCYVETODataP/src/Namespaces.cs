// Jmenne prostory, ktere soubory teto casti uvadeji v direktivach using; zadny jejich typ se zde nepouziva.
namespace CYVETO.Oth
{
}

namespace CYVETO.Eden
{
}

namespace CYVETO.Udalosti
{
}

namespace CYVETO.Often
{
}

namespace CYVETO.Sys.Obj.Utils
{
}

namespace SSWV1ToV2
{
}

namespace CYVETO.CYVETOFramework.CYVETODataProviders.CYVETODataProviderFactory
{
}

namespace CYVETO.CYVETOFramework.CYVETODataCommunicationTypes
{
}
