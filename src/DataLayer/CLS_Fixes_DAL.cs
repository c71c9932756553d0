/*
 * Applies repairs to configuration data: a menu-option script that runs only below a given
 * installed satellite version, and widening of three columns. The version is read through
 * CONFIG.SystemConnectionString, while both repairs run against CONFIG.EstuderConnectionString.
 * Failures are rethrown as new exceptions whose message starts with the method name.
 */
using System;
using System.Data;
using System.Text;

using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;



namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    public class CLS_Fixes_DAL
    {
        public CLS_Fixes_DAL()
        {
        }

        public void MenuOptionFixes(string defaultWinFormsDLL,string assemblyName)
        {
            try
            {
                DataTable dtState = GetSatelliteVersion();

                if (dtState.Rows.Count > 0)
                {
                    string version = dtState.Rows[0]["VERSION"].ToString();

                    if (string.IsNullOrWhiteSpace(version) || !(int.Parse(version.Replace(".", "")) > 4006))
                    {
                        //Modifica la opción, ya que esta se editó después del release 4.0.0.6
                        string command = Resources.src_MenuOptionsFixes.Replace("@DefaultWinFormsDLL", defaultWinFormsDLL).Replace("@m_AssemblyName", assemblyName);
                        SqlHelper.ExecuteNonQuery(command, CONFIG.EstuderConnectionString);
                    }
                }
            }
            catch (Exception _Ex)
            {
                throw new Exception("MenuOptionFixes: " + _Ex.Message);
            }
        }

        private DataTable GetSatelliteVersion()
        {
            try
            {
                StringBuilder query = new StringBuilder();
                query.AppendLine("DECLARE @VERSION NVARCHAR(30)");
                query.AppendLine("SELECT @VERSION = Version FROM dbSatellites WHERE ProgramCode = 'ContaNET'");
                // The final SELECT always returns one row; with no ContaNET row, VERSION is NULL,
                // which reads back as an empty string and so makes the menu script run.
                query.AppendLine("SELECT @VERSION AS VERSION");

                return SqlHelper.ExecuteDatatable(query.ToString(), CONFIG.SystemConnectionString);
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetSatelliteVersion: " + _Ex.Message);
            }
        }

        public void FixColumnsLength()
        {
            try
            {
                // Each column is widened to nvarchar of the given length only when its current
                // maximum is smaller, so reruns change nothing; e.g. OPCION00 at 50 becomes 100,
                // while at 150 it stays.
                string template = "if exists(select * from information_schema.columns where table_name = '{0}' and column_name = '{1}' and character_maximum_length < {2})" + System.Environment.NewLine
                                  + "alter table [{0}] alter column [{1}] nvarchar({2});" + System.Environment.NewLine;

                StringBuilder query = new StringBuilder();

                query.AppendFormat(template, "dbNIVMEN00", "OPCION00", 100);
                query.AppendFormat(template, "dbDBFILE01", "DESCCT01", 100);
                query.AppendFormat(template, "dbRibbonConfiguration", "Description", 100);

                SqlHelper.ExecuteDatatable(query.ToString(), CONFIG.EstuderConnectionString);
            }
            catch (Exception _Ex)
            {
                throw new Exception("FixColumnsLength: " + _Ex.Message);
            }
        }
    }
}
