using System;

using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    public class CLS_PolizasSAT_DAL
    {
        /// <summary>
        /// Adds the UUID column to an entries table made before it existed; running it again changes
        /// nothing.
        /// </summary>
        public void AlterPolizas(string bookName)
        {
            try
            {
                string tabla = new CLS_MAESTRA().GetHeaderTableName(bookName);
                string query = string.Format("IF COL_LENGTH('{0}', 'UUID_CFDI') IS NULL ALTER TABLE [{0}] ADD [UUID_CFDI] NVARCHAR(36) NULL;", tabla);
                SqlHelper.ExecuteNonQuery(query, CONFIG.SystemConnectionString);
            }
            catch (Exception _Ex)
            {
                throw new Exception("AlterPolizas: " + _Ex.Message);
            }
        }
    }
}
