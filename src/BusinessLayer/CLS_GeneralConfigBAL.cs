/*
 * Declares the general configuration book as key/value rows, with Clave up to 100 characters and
 * Valor unbounded through NVARCHAR(MAX); GetBookStructure builds a new structure on each call.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: configuración general.
    /// </summary>
    public class CLS_GeneralConfigBAL
    {
        public const string BookName = "ContaNET_GeneralConfig";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(BookName, "Configuración general", programCode);
                _book.AddField("Clave", "NVARCHAR(100)");
                _book.AddField("Valor", "NVARCHAR(MAX)");
                return _book;
            }
            catch (Exception _Ex)
            {
                // Rethrown with the method name put in front of the original message.
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }
    }
}
