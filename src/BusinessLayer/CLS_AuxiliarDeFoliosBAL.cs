/*
 * Describes the flat auxiliary-folios book, where each row joins the report header, the policy it
 * belongs to and one national receipt. GetBookStructure returns a new CLS_BookStructure on each
 * call and keeps no state.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: auxiliar de folios, un renglón por comprobante nacional de cada póliza del reporte.
    /// </summary>
    public class CLS_AuxiliarDeFoliosBAL
    {
        /// <summary>
        /// Book key handed to CLS_BookStructure.
        /// </summary>
        public const string BookName = "ContaNET_AuxiliarDeFolios";

        /// <summary>
        /// Fields are declared in three groups, each named by the constants of one entity class, in
        /// the order header, policy, receipt.
        /// </summary>
        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Auxiliar de folios", programCode);
                // Header columns from CLS_RepAux_RepAuxFol.
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.Version, "NVARCHAR(10)");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.RFC, "NVARCHAR(13)");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.Mes, "NVARCHAR(2)");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.Anio, "INT");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.TipoSolicitud, "NVARCHAR(2)");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.NumOrden, "NVARCHAR(13)");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.NumTramite, "NVARCHAR(14)");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.Sello, "NVARCHAR(MAX)");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.noCertificado, "NVARCHAR(20)");
                _book.AddField(CLS_RepAux_RepAuxFol.DataBaseFieldName.Certificado, "NVARCHAR(MAX)");
                // Policy identifier and date from CLS_RepAux_DetAuxFol.
                _book.AddField(CLS_RepAux_DetAuxFol.DataBaseFieldName.NumUnIdenPol, "NVARCHAR(50)");
                _book.AddField(CLS_RepAux_DetAuxFol.DataBaseFieldName.Fecha, "DATETIME");
                // Receipt columns from CLS_RepAux_CompNal; the total amount uses DECIMAL(18,2) and
                // the exchange rate uses DECIMAL(19,5), which keeps five decimal places.
                _book.AddField(CLS_RepAux_CompNal.DataBaseFieldName.UUID_CFDI, "NVARCHAR(36)");
                _book.AddField(CLS_RepAux_CompNal.DataBaseFieldName.MontoTotal, "DECIMAL(18,2)");
                _book.AddField(CLS_RepAux_CompNal.DataBaseFieldName.RFC, "NVARCHAR(13)");
                _book.AddField(CLS_RepAux_CompNal.DataBaseFieldName.MetPagoAux, "NVARCHAR(2)");
                _book.AddField(CLS_RepAux_CompNal.DataBaseFieldName.Moneda, "NVARCHAR(3)");
                _book.AddField(CLS_RepAux_CompNal.DataBaseFieldName.TipCambio, "DECIMAL(19,5)");
                _book.AddField(CLS_RepAux_CompNal.DataBaseFieldName.NumPoliza, "NVARCHAR(50)");
                return _book;
            }
            catch (Exception _Ex)
            {
                // Failures are rethrown as a new Exception with the method name put in front of
                // the original message.
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }
    }
}
