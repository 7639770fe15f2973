/* Stand-in for the GeneXus .NET runtime's namespaces that the procedures name and use nothing of.
   A namespace with no type exists only in its own compilation: src/ compiles this file. */
namespace GeneXus.Data
{
}

namespace GeneXus.Data.GAM.Tools
{
}

namespace GeneXus.Reorg
{
}

namespace GeneXus.XML
{
}

namespace GeneXus.Services
{
}

namespace GeneXus.Resources
{
}

namespace GeneXus.Attributes
{
}
