/*
 * Declares the book of UUIDs not yet assigned to policies; GetBookStructure returns a new
 * structure on each call and keeps no state.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: UUIDs sin asignar a pólizas.
    /// </summary>
    public class CLS_UUIDsSinAsignar_BAL
    {
        public const string BookName = "ContaNET_UUIDsSinAsignar";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "UUIDs sin asignar a pólizas", programCode);
                // NVARCHAR(36) fits a UUID in its hyphenated text form, 32 hex digits plus four
                // hyphens; the two dates and ORIGEN follow it.
                _book.AddField("UUID", "NVARCHAR(36)");
                _book.AddField("FECHATIMBRADO", "DATETIME");
                _book.AddField("FECHAFACTURACION", "DATETIME");
                _book.AddField("ORIGEN", "NVARCHAR(100)");
                return _book;
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }
    }
}
