/*
 * Describes the flat auxiliary-accounts book as one CLS_BookStructure whose columns join the
 * report header, the account and the movement, so every movement row carries its account and
 * header values. GetBookStructure builds a new structure on each call and keeps no state.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: auxiliar de cuentas, un renglón por movimiento de cada cuenta del reporte.
    /// </summary>
    public class CLS_AuxiliarDeCuentasBAL
    {
        /// <summary>
        /// Key of the book, passed as the first argument to CLS_BookStructure.
        /// </summary>
        public const string BookName = "ContaNET_AuxiliarDeCuentas";

        /// <summary>
        /// Column names come from the entity classes' constants, so renaming a constant also
        /// renames the column declared here; programCode is passed through unchanged.
        /// </summary>
        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Auxiliar de cuentas", programCode);
                // Header columns from CLS_AuxCts_AuxiliarCtas, repeated on every row.
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.Version, "NVARCHAR(10)");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.RFC, "NVARCHAR(13)");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.Mes, "NVARCHAR(2)");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.Anio, "INT");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.TipoSolicitud, "NVARCHAR(2)");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.NumOrden, "NVARCHAR(13)");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.NumTramite, "NVARCHAR(14)");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.Sello, "NVARCHAR(MAX)");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.noCertificado, "NVARCHAR(20)");
                _book.AddField(CLS_AuxCts_AuxiliarCtas.DatabseFieldName.Certificado, "NVARCHAR(MAX)");
                // Account columns from CLS_AuxCts_Cuenta, with the opening and closing balances
                // stored as FLOAT.
                _book.AddField(CLS_AuxCts_Cuenta.DataBaseFieldName.NumCta, "NVARCHAR(100)");
                _book.AddField(CLS_AuxCts_Cuenta.DataBaseFieldName.DesCta, "NVARCHAR(400)");
                _book.AddField(CLS_AuxCts_Cuenta.DataBaseFieldName.SaldoIni, "FLOAT");
                _book.AddField(CLS_AuxCts_Cuenta.DataBaseFieldName.SaldoFin, "FLOAT");
                // Movement columns from CLS_AuxCts_DetalleAux, one movement per row.
                _book.AddField(CLS_AuxCts_DetalleAux.DataBaseFieldName.Fecha, "DATETIME");
                _book.AddField(CLS_AuxCts_DetalleAux.DataBaseFieldName.NumUnIdenPol, "NVARCHAR(50)");
                _book.AddField(CLS_AuxCts_DetalleAux.DataBaseFieldName.Concepto, "NVARCHAR(400)");
                _book.AddField(CLS_AuxCts_DetalleAux.DataBaseFieldName.Debe, "FLOAT");
                _book.AddField(CLS_AuxCts_DetalleAux.DataBaseFieldName.Haber, "FLOAT");
                return _book;
            }
            catch (Exception _Ex)
            {
                // Any failure while building surfaces as a new Exception that carries only the
                // original message, prefixed with the method name.
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }
    }
}
