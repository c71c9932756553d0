// Stand-in helper: clears every stand-in's memory, so a test or the example starts from an empty server.
namespace LORVAVEX.StandIns
{
    public static class CLS_StandIns
    {
        public static void Reiniciar()
        {
            PROCNASA.DataAccess.SqlHelper.Reiniciar();
            MINETRA.CoreFoundation.eBOOK.BusinessLayer.CLS_Book.Registrados.Clear();
            MINETRA.CoreFoundation.eBOOK.BusinessLayer.CLS_Book.Arboles.Clear();
            MINETRA.CoreFoundation.eBOOK.DataLayer.CLS_MAESTRA.Subconjuntos.Clear();
            MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL.Reportes.Clear();
            MINETRA.CoreFoundation.Estuder.BusinessLayer.CLS_MENU.Menu.Clear();
            MINETRA.CoreFoundation.Estuder.BusinessLayer.CLS_RibbonConfiguration.Reiniciar();
            MINETRA.CoreFoundation.Estuder.BusinessLayer.CLS_ClientConfiguration.Reiniciar();
            MINETRA.Satelites.InvertXML.Core.BusinessLayer.CLS_CHK_InfoSAT_BAL.SistemasContables.Clear();
            PROCNASA.GLOBAL.CONFIG.SystemConnectionString = null;
            PROCNASA.GLOBAL.CONFIG.EstuderConnectionString = null;
        }
    }
}
