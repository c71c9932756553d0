/*
 * Declares the transformed-accounts book, which pairs each NumCta with its NumCtaAMR and a
 * description; GetBookStructure returns a new structure on each call.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: cuentas transformadas.
    /// </summary>
    public class CLS_ContanetAMR_Catalago_BAL
    {
        public const string BookName = "ContaNET_AMR_Catalogo";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Cuentas transformadas", programCode);
                // Both account columns are NVARCHAR(100), the same type NumCta has in the other
                // books.
                _book.AddField("NumCta", "NVARCHAR(100)");
                _book.AddField("NumCtaAMR", "NVARCHAR(100)");
                _book.AddField("Descripcion", "NVARCHAR(400)");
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
