// Stand-in: the namespaces that ContaNET.Core only imports and never takes a type from. A namespace
// reaches another assembly only through a type, so each holds one internal, empty class.
namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.DefaultBooks { internal static class CLS_Namespace { } }
namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks { internal static class CLS_Namespace { } }
namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks { internal static class CLS_Namespace { } }
namespace LORVAVEX.MINETRA.CoreFoundation.eCORE.LogicLayer { internal static class CLS_Namespace { } }
namespace LORVAVEX.MINETRA.Satelites.Cryptography { internal static class CLS_Namespace { } }
namespace LORVAVEX.MINETRA.Satelites.Cryptography.BusinessLayer { internal static class CLS_Namespace { } }
namespace LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.ControlDeArchivos { internal static class CLS_Namespace { } }
namespace LORVAVEX.INVERTCore.EntityObjects.DefaultBooks.CFDI40 { internal static class CLS_Namespace { } }
namespace LORVAVEX.PROCNASA.Clases { internal static class CLS_Namespace { } }
