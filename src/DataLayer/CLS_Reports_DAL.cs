using System;

using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    public class CLS_Reports_DAL
    {
        /// <summary>
        /// Creates the procedure from the resource of the same name when the system database lacks it.
        /// </summary>
        public void VerifyProcedure(string procedureName)
        {
            try
            {
                if (!SqlHelper.StoreProcedureExists(procedureName))
                    SqlHelper.ExecuteNonQuery(Resources.ResourceManager.GetString(procedureName), CONFIG.SystemConnectionString);
            }
            catch (Exception _Ex)
            {
                throw new Exception("VerifyProcedure: " + _Ex.Message);
            }
        }

        /// <summary>
        /// The query a report runs to call a procedure, with the period parameters when it takes them.
        /// </summary>
        public string GetProcedureQuery(string procedureName, bool porPeriodo)
        {
            return string.Format("EXEC [dbo].[{0}]{1}", procedureName, porPeriodo ? " @ANIO, @MES" : "");
        }
    }
}
