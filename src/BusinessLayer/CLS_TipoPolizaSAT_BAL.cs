/*
 * Declares the SAT policy-type book and loads its defaults from a CSV held in code rather than in
 * a resource. InsertaRegistrosDefault encodes m_TiposPoliza as UTF-8 bytes on each call and hands
 * them to the same data-layer loader the other default-record books use.
 */
using System;
using System.Text;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: tipos de póliza SAT, con sus registros default.
    /// </summary>
    public class CLS_TipoPolizaSAT_BAL
    {
        public const string BookName = "ContaNET_TipoPolizaSAT";

        /// <summary>
        /// The header line names the book's two fields; rows are separated by newlines, and each
        /// key (1, 2, 3) is an integer so it fits Clave INT.
        /// </summary>
        private const string m_TiposPoliza = "Clave,Descripcion\n1,Ingreso\n2,Egreso\n3,Diario";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Tipos de póliza SAT", programCode);
                _book.AddField("Clave", "INT");
                _book.AddField("Descripcion", "NVARCHAR(100)");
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
                new CLS_RegistrosDefault_DAL().InsertarRegistrosFaltantes(BookName, "Clave", Encoding.UTF8.GetBytes(m_TiposPoliza));
            }
            catch (Exception _Ex)
            {
                throw new Exception("InsertaRegistrosDefault: " + _Ex.Message);
            }
        }
    }
}
