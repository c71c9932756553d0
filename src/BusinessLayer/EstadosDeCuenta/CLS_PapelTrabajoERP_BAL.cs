/*
 * Declares the ERP working-paper book, which holds an ERP balance next to the accounting balance
 * for each account, year and month, and gets or creates its two reports. Both report methods pass
 * a script resource to CLS_Reports_BAL.GetOrCreateReport, so each report is created under the
 * module's program code only when its name is not yet registered.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer.EstadosDeCuenta
{
    /// <summary>
    /// Libro: papel de trabajo de saldos del ERP contra la contabilidad, con sus reportes.
    /// </summary>
    public class CLS_PapelTrabajoERP_BAL
    {
        public const string BookName = "ContaNET_PapelTrabajoERP";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Papel de trabajo ERP", programCode);
                _book.AddField("NumCta", "NVARCHAR(100)");
                _book.AddField("Anio", "INT");
                _book.AddField("Mes", "INT");
                _book.AddField("SaldoERP", "DECIMAL(18,2)");
                _book.AddField("SaldoContable", "DECIMAL(18,2)");
                return _book;
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }

        public int GetOrCreateReportPapelDeTrabajoERP()
        {
            // There is no local try/catch, so errors arrive wrapped by GetOrCreateReport; the
            // script is ignored when the report already exists.
            return new CLS_Reports_BAL().GetOrCreateReport("ContaNET_PapelDeTrabajoERP", "Papel de trabajo ERP", Resources.scr_ReportePapelesTrabajo);
        }

        public int GetOrCreateReportConciliacionMovimientosBanco()
        {
            return new CLS_Reports_BAL().GetOrCreateReport("ContaNET_ConciliacionMovimientosBanco", "Conciliación de movimientos bancarios", Resources.scr_ReporteConciliacionMovimientosBancarios);
        }
    }
}
