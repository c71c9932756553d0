/*
 * Declares the SAT chart-of-accounts book through a stateless GetBookStructure that returns a new
 * CLS_BookStructure on each call.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: catálogo de cuentas SAT.
    /// </summary>
    public class CLS_CatalogoSAT_BAL
    {
        public const string BookName = "ContaNET_CatalogoSAT";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Catálogo de cuentas SAT", programCode);
                // Each row carries CodAgrup, NumCta, SubCtaDe, Nivel and Natur; NumCta and
                // SubCtaDe share the type NVARCHAR(100), and Natur holds a single character.
                _book.AddField("CodAgrup", "NVARCHAR(20)");
                _book.AddField("NumCta", "NVARCHAR(100)");
                _book.AddField("Descripcion", "NVARCHAR(400)");
                _book.AddField("SubCtaDe", "NVARCHAR(100)");
                _book.AddField("Nivel", "INT");
                _book.AddField("Natur", "NVARCHAR(1)");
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
