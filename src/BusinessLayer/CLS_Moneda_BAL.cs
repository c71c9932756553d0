/*
 * Declares the currency book and loads its defaults from the MonedasV1 resource; both methods
 * address the same BookName, and no state is kept between calls.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: monedas, con sus registros default.
    /// </summary>
    public class CLS_Moneda_BAL
    {
        public const string BookName = "ContaNET_Moneda";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Monedas", programCode);
                // Clave holds up to three characters, and Decimales is stored as an integer.
                _book.AddField("Clave", "NVARCHAR(3)");
                _book.AddField("Descripcion", "NVARCHAR(100)");
                _book.AddField("Decimales", "INT");
                return _book;
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }

        public void InsertarRegistrosDefault()
        {
            try
            {
                // Clave is named as the key column, which matches the field declared in
                // GetBookStructure.
                new CLS_RegistrosDefault_DAL().InsertarRegistrosFaltantes(BookName, "Clave", Resources.MonedasV1);
            }
            catch (Exception _Ex)
            {
                // Rethrown with the method name as prefix.
                throw new Exception("InsertarRegistrosDefault: " + _Ex.Message);
            }
        }
    }
}
