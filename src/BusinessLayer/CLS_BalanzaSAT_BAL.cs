/*
 * Declares the SAT trial-balance book, one row per account and period, and builds a new structure
 * on each GetBookStructure call.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: balanza de comprobación SAT.
    /// </summary>
    public class CLS_BalanzaSAT_BAL
    {
        public const string BookName = "ContaNET_BalanzaSAT";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Balanza de comprobación SAT", programCode);
                // Column names are literals. Mes is INT here, while the auxiliary books store it
                // as NVARCHAR(2), and the four amounts are DECIMAL(18,2).
                _book.AddField("NumCta", "NVARCHAR(100)");
                _book.AddField("Anio", "INT");
                _book.AddField("Mes", "INT");
                _book.AddField("SaldoIni", "DECIMAL(18,2)");
                _book.AddField("Debe", "DECIMAL(18,2)");
                _book.AddField("Haber", "DECIMAL(18,2)");
                _book.AddField("SaldoFin", "DECIMAL(18,2)");
                return _book;
            }
            catch (Exception _Ex)
            {
                // Rethrown with the method name as prefix.
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }
    }
}
