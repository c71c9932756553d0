/*
 * Declares the SAT grouping-code book and fills it from the CodigoAgrupadorV1 resource. The two
 * methods are independent calls, and both use BookName, so InsertaRegistrosDefault loads the same
 * book that GetBookStructure describes.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: código agrupador de cuentas SAT, con sus registros default.
    /// </summary>
    public class CLS_CodAgrupadorCuentasSAT_BAL
    {
        public const string BookName = "ContaNET_CodAgrupadorSAT";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Código agrupador de cuentas SAT", programCode);
                _book.AddField("Nivel", "INT");
                _book.AddField("CodAgrup", "NVARCHAR(20)");
                _book.AddField("Descripcion", "NVARCHAR(400)");
                return _book;
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }

        public void InsertaRegistrosDefault()
        {
            try
            {
                // CodAgrup is named as the key column, which matches the field declared above, and
                // the resource content is passed as is.
                new CLS_RegistrosDefault_DAL().InsertarRegistrosFaltantes(BookName, "CodAgrup", Resources.CodigoAgrupadorV1);
            }
            catch (Exception _Ex)
            {
                // Rethrown with the method name as prefix.
                throw new Exception("InsertaRegistrosDefault: " + _Ex.Message);
            }
        }
    }
}
