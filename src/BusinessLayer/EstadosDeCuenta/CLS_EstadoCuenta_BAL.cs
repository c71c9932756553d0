/*
 * Declares the bank-statement book, one row per statement line with account, date, concept and
 * separate Cargo and Abono amounts; it is built new on each GetBookStructure call.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer.EstadosDeCuenta
{
    /// <summary>
    /// Libro: estados de cuenta bancarios.
    /// </summary>
    public class CLS_EstadoCuenta_BAL
    {
        public const string BookName = "ContaNET_EstadoCuenta";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Estados de cuenta bancarios", programCode);
                // Cuenta, Fecha, Cargo and Abono have the same names and types in the ERP
                // movements book.
                _book.AddField("Cuenta", "NVARCHAR(50)");
                _book.AddField("Fecha", "DATETIME");
                _book.AddField("Concepto", "NVARCHAR(400)");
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
