/*
 * Passes configuration corrections straight through to the CLS_Fixes_DAL created with each
 * instance. It has no error handling of its own, so data-layer exceptions reach the caller
 * unchanged.
 */
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Correcciones de última instancia a la configuración del sistema.
    /// </summary>
    public class CLS_Fixes_BAL
    {
        private readonly CLS_Fixes_DAL m_FixesDAL = new CLS_Fixes_DAL();

        public void MenuOptionFixes(string defaultWinFormsDLL, string assemblyName)
        {
            m_FixesDAL.MenuOptionFixes(defaultWinFormsDLL, assemblyName);
        }

        public void FixColumnsLength()
        {
            m_FixesDAL.FixColumnsLength();
        }
    }
}
