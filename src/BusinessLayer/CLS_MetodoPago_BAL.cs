/*
 * Declares the payment-methods book and loads its default rows from the MetodoPagoV1 resource.
 * Both methods use BookName, so the rows go into the book described here.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: métodos de pago, con sus registros default.
    /// </summary>
    public class CLS_MetodoPago_BAL
    {
        public const string BookName = "ContaNET_MetodoPago";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Métodos de pago", programCode);
                // Clave holds at most two characters and is the key column named when the defaults
                // are inserted.
                _book.AddField("Clave", "NVARCHAR(2)");
                _book.AddField("Descripcion", "NVARCHAR(200)");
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
                // A new data-layer object is created on each call; the resource is passed as is
                // and matched on Clave.
                new CLS_RegistrosDefault_DAL().InsertarRegistrosFaltantes(BookName, "Clave", Resources.MetodoPagoV1);
            }
            catch (Exception _Ex)
            {
                throw new Exception("InsertarRegistrosDefault: " + _Ex.Message);
            }
        }
    }
}
