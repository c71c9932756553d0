/*
 * Loads rows into the header table of the ContaNET_NewPolizasSAT book and numbers them from a
 * folio counter kept in DBCONF_BLOQ. GetRecordCount counts rows with a positive NUM_DOC for a
 * month and year, and ValidateData turns those same rows negative. Insert bulk-copies new rows,
 * gives every row whose NUM_DOC is NULL the next folio numbers, and writes the highest number back
 * to the block. Failures are rethrown as they are caught.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    public class CLS_Import_Bulk_DAL
    {
        private string connectionString = CONFIG.SystemConnectionString;
        /// <summary>
        /// Resolved in a field initializer, so every construction queries CLS_MAESTRA, and a
        /// failure there surfaces from the constructor.
        /// </summary>
        private string BookTable = new CLS_MAESTRA().GetHeaderTableName("ContaNET_NewPolizasSAT");

        public int GetRecordCount(int mes, int anio)
        {
            try
            {
                int _Return = 0;
                using (SqlConnection cn = new SqlConnection(this.connectionString))
                {
                    cn.Open();
                    // Period values are formatted into quoted literals without padding, e.g. mes 3
                    // gives MESPERIODO = '3'.
                    string query = string.Format("SELECT COUNT(*) FROM {0} WHERE NUM_DOC > 0 AND MESPERIODO = '{1}' AND ANIOPERIODO ='{2}'", this.BookTable, mes, anio);
                    using (SqlCommand cmd = new SqlCommand(query, cn))
                    {
                        object result = cmd.ExecuteScalar();
                        int count;
                        // The COUNT result is parsed from its text; anything that does not parse
                        // leaves the count at 0.
                        if (result != null && int.TryParse(result.ToString(), out count))
                        {
                            _Return = count;
                        }
                    }
                }
                return _Return;
            }
            catch (Exception _Ex)
            {
                throw _Ex;
            }
        }

        public void ValidateData(int mes, int anio)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(this.connectionString))
                {
                    cn.Open();
                    // Negates NUM_DOC for every positive row in the period; rows already negated
                    // stay negative.
                    string query = string.Format("UPDATE {0} SET NUM_DOC = NUM_DOC * -1 WHERE NUM_DOC > 0 AND MESPERIODO = '{1}' AND ANIOPERIODO ='{2}'", this.BookTable, mes, anio);
                    using (SqlCommand cmd = new SqlCommand(query, cn))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception _Ex)
            {
                throw _Ex;
            }
        }

        public void Insert(DataTable table)
        {
            try
            {
                using (SqlConnection cn = new SqlConnection(this.connectionString))
                {
                    cn.Open();
                    using (SqlBulkCopy copy = new SqlBulkCopy(cn))
                    {
                        copy.DestinationTableName = this.BookTable;
                        // No column mappings are set, so SqlBulkCopy matches source columns to
                        // destination columns by position.
                        copy.WriteToServer(table);
                    }
                    int folioActual = 0;
                    // If no active block is found, or the value does not parse, the folio stays 0;
                    // a block just configured also starts at 0.
                    int.TryParse(SqlHelper.ExecuteScalar("DECLARE @FOL_ACT INT = 0 SELECT TOP 1 @FOL_ACT  = FOL_ACT FROM DBCONF_BLOQ WHERE DES_BLOQ = 'ContaNET_NewPolizasSAT' AND ESTATUS = 'A' SELECT @FOL_ACT", this.connectionString)?.ToString(), out folioActual);
                    int cve_bloq = 0;
                    // A missing block or an unparsable key leaves cve_bloq at 0.
                    int.TryParse(SqlHelper.ExecuteScalar("SELECT TOP 1 CVE_BLOQ FROM DBCONF_BLOQ WHERE DES_BLOQ = 'ContaNET_NewPolizasSAT' AND ESTATUS = 'A'", this.connectionString)?.ToString(), out cve_bloq);

                    var usuario = gUsuario.Login;

                    // Numbering happens only when an active block was found.
                    if (cve_bloq > 0)
                    {
                        // The variable assignment inside the UPDATE hands each NULL row the next
                        // number: with folio 120 and three new rows, they get 121, 122 and 123.
                        var query = string.Format("DECLARE @NUM_DOC NUMERIC; SET @NUM_DOC = {0} ", folioActual)
                            + string.Format("UPDATE {0} SET @NUM_DOC = NUM_DOC = @NUM_DOC + 1, USUARIO = '{1}', CVE_BLOQ = {2} WHERE NUM_DOC IS NULL", this.BookTable, Funciones.sqlEscape(usuario), cve_bloq);

                        SqlHelper.ExecuteNonQuery(query, this.connectionString);

                        // The folio becomes the largest absolute NUM_DOC in the whole table, so
                        // negated rows count too: a row at -150 beside new rows up to 123 gives
                        // 150.
                        int.TryParse(SqlHelper.ExecuteScalar("DECLARE @NUM_DOC INT SELECT TOP 1 @NUM_DOC = MAX(ABS(NUM_DOC)) FROM " + BookTable + " SELECT @NUM_DOC", this.connectionString)?.ToString(), out folioActual);
                    }
                    // This runs even when no active block was found, with cve_bloq 0 in the WHERE
                    // clause.
                    SqlHelper.ExecuteNonQuery(string.Format("UPDATE DBCONF_BLOQ SET FOL_ACT = {0} WHERE CVE_BLOQ = {1}", folioActual, cve_bloq), this.connectionString);
                

                }
            }
            catch (Exception _Ex)
            {
                throw _Ex;
            }
        }
    }
}
