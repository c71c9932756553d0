/*
 * Adds a named mail template for a program code to the database that
 * CONFIG.EstuderConnectionString names, sending a check and an insert as one batch with the four
 * values as parameters; a second call with the same program code and name finds the row and leaves
 * it, subject and body included, as it was.
 */
using System;
using System.Collections;
using System.Text;

using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    public class CLS_ContabilidadElectronicaDAL
    {
        /// <summary>
        /// Inserts the mail template only when the module has none of that name.
        /// </summary>
        public void VerifyMailTemplate(string programCode, string nombre, string asunto, string cuerpo)
        {
            try
            {
                var query = new StringBuilder();
                query.AppendLine("IF NOT EXISTS (SELECT 1 FROM dbMailTemplates WHERE ProgramCode = @PROGRAMCODE AND Name = @NAME)");
                query.AppendLine("INSERT INTO dbMailTemplates (ProgramCode, Name, Subject, Body) VALUES (@PROGRAMCODE, @NAME, @SUBJECT, @BODY);");

                var listParams = new Hashtable();
                listParams.Add("@PROGRAMCODE", programCode);
                listParams.Add("@NAME", nombre);
                listParams.Add("@SUBJECT", asunto);
                listParams.Add("@BODY", cuerpo);
                SqlHelper.ExecuteNonQuery(query.ToString(), listParams, CONFIG.EstuderConnectionString);
            }
            catch (Exception _Ex)
            {
                // Errors come back as a plain Exception, with the method name before the inner
                // message.
                throw new Exception("VerifyMailTemplate: " + _Ex.Message);
            }
        }
    }
}
