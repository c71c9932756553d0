/*
 * Builds the structure of a book that stores configuration as key/value rows for the given program
 * code: a key of up to 100 characters and a value of unlimited length.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer.Interfaces.LORVAVEX_PELRETIA
{
    /// <summary>
    /// Libro: configuración de la interfaz PELRETIA.
    /// </summary>
    public class CLS_GeneralConfigLORVAVEX_PELRETIA_BAL
    {
        public const string BookName = "ContaNET_ConfigPELRETIA";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Configuración de la interfaz PELRETIA", programCode);
                _book.AddField("Clave", "NVARCHAR(100)");
                _book.AddField("Valor", "NVARCHAR(MAX)");
                return _book;
            }
            catch (Exception _Ex)
            {
                // Failures come back as a plain Exception whose message has the method name before
                // the inner message.
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }
    }
}
