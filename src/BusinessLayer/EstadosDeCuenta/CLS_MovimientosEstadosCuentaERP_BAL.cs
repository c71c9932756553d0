/*
 * Declares the book of ERP bank movements, shaped like the bank-statement book except that
 * NumUnIdenPol takes the place of Concepto; GetBookStructure returns a new structure on each call.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer.EstadosDeCuenta
{
    /// <summary>
    /// Libro: movimientos bancarios del ERP.
    /// </summary>
    public class CLS_MovimientosEstadosCuentaERP_BAL
    {
        public const string BookName = "ContaNET_MovimientosEstadosCuentaERP";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Movimientos bancarios del ERP", programCode);
                _book.AddField("Cuenta", "NVARCHAR(50)");
                _book.AddField("Fecha", "DATETIME");
                // NumUnIdenPol is NVARCHAR(50), as in the policies and auxiliary books, where the
                // same column name appears.
                _book.AddField("NumUnIdenPol", "NVARCHAR(50)");
                _book.AddField("Cargo", "DECIMAL(18,2)");
                _book.AddField("Abono", "DECIMAL(18,2)");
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
