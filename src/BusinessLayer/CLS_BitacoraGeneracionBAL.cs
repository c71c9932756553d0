/*
 * Declares the log book of generated XML files, one row per file with its generation time, type
 * and name; GetBookStructure builds a new structure on each call.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: bitácora de generación de archivos XML.
    /// </summary>
    public class CLS_BitacoraGeneracionBAL
    {
        public const string BookName = "ContaNET_BitacoraGeneracion";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Bitácora de generación de archivos XML", programCode);
                _book.AddField("FechaGeneracion", "DATETIME");
                _book.AddField("TipoArchivo", "NVARCHAR(20)");
                _book.AddField("Archivo", "NVARCHAR(260)");
                return _book;
            }
            catch (Exception _Ex)
            {
                // Errors come back as a new Exception whose message starts with the method name.
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }
    }
}
