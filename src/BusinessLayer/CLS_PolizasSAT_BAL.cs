/*
 * Declares the accounting-policies book, alters it through the data layer, and gets or creates the
 * report that reconciles the accounting against the SAT. The three methods are separate entry
 * points; they share only BookName and, for the report, the module's program code through
 * CLS_Reports_BAL.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: pólizas contables, el que CLS_Import_Bulk_DAL llena y los scripts de pólizas leen.
    /// </summary>
    public class CLS_PolizasSAT_BAL
    {
        public const string BookName = "ContaNET_NewPolizasSAT";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Pólizas contables", programCode);
                // Each row is one policy line that carries NUM_DOC, CVE_BLOQ, USUARIO and the
                // period as MESPERIODO and ANIOPERIODO, followed by the policy, the account,
                // DECIMAL(18,2) amounts and UUID_CFDI.
                _book.AddField("NUM_DOC", "NUMERIC(18,0)");
                _book.AddField("CVE_BLOQ", "INT");
                _book.AddField("USUARIO", "NVARCHAR(50)");
                _book.AddField("MESPERIODO", "INT");
                _book.AddField("ANIOPERIODO", "INT");
                _book.AddField("NumUnIdenPol", "NVARCHAR(50)");
                _book.AddField("Fecha", "DATETIME");
                _book.AddField("Concepto", "NVARCHAR(400)");
                _book.AddField("NumCta", "NVARCHAR(100)");
                _book.AddField("DesCta", "NVARCHAR(400)");
                _book.AddField("Debe", "DECIMAL(18,2)");
                _book.AddField("Haber", "DECIMAL(18,2)");
                _book.AddField("UUID_CFDI", "NVARCHAR(36)");
                return _book;
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }

        public void AlterPolizas()
        {
            try
            {
                // Only BookName is handed over; CLS_PolizasSAT_DAL decides what is altered.
                new CLS_PolizasSAT_DAL().AlterPolizas(BookName);
            }
            catch (Exception _Ex)
            {
                throw new Exception("AlterPolizas: " + _Ex.Message);
            }
        }

        public int GetOrCreateReportPolizasvsSAT()
        {
            // There is no local try/catch, so failures inside GetOrCreateReport arrive already
            // prefixed with its name; the script resource is used only when the report does not
            // exist yet.
            return new CLS_Reports_BAL().GetOrCreateReport("ContaNET_ConciliacionContabilidadvsSAT", "Conciliación contabilidad vs SAT", Resources.scr_ConciliacionContabilidadvsSAT);
        }
    }
}
