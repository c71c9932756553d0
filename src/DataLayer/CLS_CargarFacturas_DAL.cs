/*
 * Loads result tables from two databases, one reached through ConexionAuditaNet and one through
 * ConexionProyectoActual, by running query bodies kept in Resources. Each loader prefers a stored
 * procedure; when none exists it sends the same resource body as an ad hoc batch that first
 * declares the procedure's parameters as local variables, so the body reads the same names either
 * way. The AuditaNet loaders try to create their procedures on demand, while the ContaNet
 * procedures come from the separate CreateSP_ methods. ParametroTableType, built by
 * CreateVariableTypeTable, carries UUID lists to the UUID loaders in both paths.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;

using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;
using LORVAVEX.MINETRA.CoreFoundation.eCORE.LogicLayer;
using System.Data.SqlClient;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    public class CLS_CargarFacturas_DAL
    {
        /// <summary>
        /// Runs the month query for anio and mes on the AuditaNet database. Both paths run the same
        /// resource body, so the result comes from the same SELECT logic whether or not the
        /// procedure exists.
        /// </summary>
        public DataTable CargardtFacturas(int anio, int mes, bool porFechaTimbrado, string _origen, string ConexionAuditaNet)
        {
            try
            {
                // A failed CREATE is ignored below; the second existence check, not the outcome of
                // the CREATE, decides which path runs.
                if (!SqlHelper.StoreProcedureExists("SP_AuditaNet_GetFacturasAnioMes", ConexionAuditaNet))
                {
                    try // maneja este error, que puede suceder cuando hay 2 transacciones en un mismo proceso
                    {
                        #region Crear el procedimiento de guardado
                        var query = new StringBuilder();
                        // The procedure text declares the four parameters the resource body reads
                        // and wraps that body between BEGIN and END.
                        query.AppendLine("CREATE PROCEDURE [dbo].[SP_AuditaNet_GetFacturasAnioMes]");
                        query.AppendLine("@ANIO INT,");
                        query.AppendLine("@MES INT,");
                        query.AppendLine("@PORFECHATIMBRADO BIT,");
                        query.AppendLine("@ORIGEN NVARCHAR(MAX)");
                        query.AppendLine("AS");
                        query.AppendLine("BEGIN");
                        query.AppendLine("SET NOCOUNT ON;");
                        query.AppendLine(Resources.AuditaNet_GetFacturasAnioMes);
                        query.AppendLine("END");
                        SqlHelper.ExecuteNonQuery(query.ToString(), ConexionAuditaNet);
                        #endregion
                    }
                    catch
                    {
                        // maneja este error, que puede suceder cuando hay 2 transacciones en un mismo proceso
                    }
                }

                // Checked again rather than assumed: if creation failed, or another caller created
                // the procedure meanwhile, this check picks the matching path.
                if (SqlHelper.StoreProcedureExists("SP_AuditaNet_GetFacturasAnioMes", ConexionAuditaNet))
                {
                    var listParams = new Hashtable();
                    listParams.Add("@ANIO", anio);
                    listParams.Add("@MES", mes);
                    // The flag is sent as the int 1 or 0 for the BIT parameter, e.g. true sends 1.
                    listParams.Add("@PORFECHATIMBRADO", (porFechaTimbrado ? 1 : 0));
                    listParams.Add("@ORIGEN", _origen);

                    DataTable dtResultado = SqlHelper.GetTableFromStoredProcedure("SP_AuditaNet_GetFacturasAnioMes", listParams, ConexionAuditaNet, 900);
                    return dtResultado;
                }
                else
                {
                    // The fallback batch writes the values into SET statements as literals, e.g.
                    // mes 5 gives "SET @MES = 5;", and the resource body follows, so it sees the
                    // variables as if they were procedure parameters.
                    StringBuilder query = new StringBuilder();
                    query.AppendLine("DECLARE @ANIO INT;");
                    query.AppendLine(string.Format("SET @ANIO = {0};", anio));
                    query.AppendLine("DECLARE @MES INT;");
                    query.AppendLine(string.Format("SET @MES = {0};", mes));
                    query.AppendLine("DECLARE @PORFECHATIMBRADO BIT;");
                    query.AppendLine(string.Format("SET @PORFECHATIMBRADO = {0};", porFechaTimbrado ? 1 : 0));
                    query.AppendLine("DECLARE @ORIGEN Varchar(100);");
                    // The origin is the only string value; it passes through Funciones.sqlEscape
                    // and is then placed between single quotes.
                    query.AppendLine("SET @ORIGEN = '" + Funciones.sqlEscape(_origen) + "';");
                    query.AppendLine(Resources.AuditaNet_GetFacturasAnioMes);

                    DataTable dtResultado = SqlHelper.ExecuteDatatable(query.ToString(), ConexionAuditaNet);
                    return dtResultado;
                }
            }
            catch (Exception _Ex)
            {
                // Only the message text survives, prefixed with the method name; the original
                // exception is not attached as InnerException.
                throw new Exception("CargardtFacturas: " + _Ex.Message);
            }
        }

        /// <summary>
        /// Looks up rows for the UUIDs in PolizasSinFacturaTable, which needs a UUID column for the
        /// fallback path; porFechaTimbrado and _origen are handed on to the resource body.
        /// </summary>
        public DataTable CargarFacturasUUID(DataTable PolizasSinFacturaTable, bool porFechaTimbrado, string _origen, string ConexionAuditaNet)
        {
            try
            {
                if (!SqlHelper.StoreProcedureExists("SP_AuditaNet_GetFacturasUUID", ConexionAuditaNet))
                {
                    // The procedure's @Tabla parameter is declared with ParametroTableType, so the
                    // type is created first; this call sits outside the inner try, so a failure
                    // here ends the method with the wrapped message.
                    CreateVariableTypeTable(ConexionAuditaNet);

                    try // maneja este error, que puede suceder cuando hay 2 transacciones en un mismo proceso
                    {
                        #region Crear el procedimiento de guardado
                        var query = new StringBuilder();
                        query.AppendLine("CREATE PROCEDURE [dbo].[SP_AuditaNet_GetFacturasUUID]");
                        query.AppendLine("@Tabla ParametroTableType READONLY,");
                        query.AppendLine("@PORFECHATIMBRADO INT,");
                        query.AppendLine("@ORIGEN NVARCHAR(MAX)");
                        query.AppendLine("AS");
                        query.AppendLine("BEGIN");
                        query.AppendLine("SET NOCOUNT ON;");
                        query.AppendLine("END");
                        query.AppendLine(Resources.AuditaNet_GetFacturasUUID);
                        SqlHelper.ExecuteNonQuery(query.ToString(), ConexionAuditaNet);
                        #endregion
                    }
                    catch
                    {
                        // maneja este error, que puede suceder cuando hay 2 transacciones en un mismo proceso
                    }
                }

                // When the procedure exists, the whole table goes over as one table-valued
                // parameter in a single round trip.
                if (SqlHelper.StoreProcedureExists("SP_AuditaNet_GetFacturasUUID", ConexionAuditaNet))
                {
                    using (SqlConnection cn = new SqlConnection(ConexionAuditaNet))
                    {
                        cn.Open();
                        using (SqlCommand cmd = new SqlCommand("SP_AuditaNet_GetFacturasUUID", cn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // TVP
                            SqlParameter tvpParam = new SqlParameter("@Tabla", SqlDbType.Structured);
                            // TypeName must name the server-side table type; the DataTable's
                            // columns are matched to the type by position, so the first column
                            // must hold the UUID text.
                            tvpParam.TypeName = "ParametroTableType";
                            tvpParam.Value = PolizasSinFacturaTable;
                            cmd.Parameters.Add(tvpParam);
                            // PORFECHATIMBRADO
                            SqlParameter porFechaTimbradoParam = new SqlParameter("@PORFECHATIMBRADO", SqlDbType.Bit);
                            porFechaTimbradoParam.Value = porFechaTimbrado ? 1 : 0;
                            cmd.Parameters.Add(porFechaTimbradoParam);
                            // ORIGEN
                            SqlParameter origenParam = new SqlParameter("@ORIGEN", SqlDbType.NVarChar, 1000);
                            origenParam.Value = _origen;
                            cmd.Parameters.Add(origenParam);

                            // Ejecutar y llenar un DataTable
                            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                            DataTable dt = new DataTable();
                            // Fill runs on the connection already opened above and leaves it open;
                            // the using blocks close it after the return.
                            adapter.Fill(dt);
                            return dt;
                        }
                    }
                }
                else
                {
                    // Without the procedure, the UUIDs are copied into a table variable through
                    // multi-row INSERTs of at most 1000 rows, the limit of one VALUES list.
                    StringBuilder query = new StringBuilder();
                    query.AppendLine("DECLARE @Tabla ParametroTableType;");
                    // If the table has no rows, no INSERT is written and the table variable
                    // stays empty.
                    int filas = 0;
                    // For example, 2500 rows produce three INSERT statements carrying 1000, 1000
                    // and 500 value rows.
                    foreach (DataRow row in PolizasSinFacturaTable.Rows)
                    {
                        // Each run of 1000 rows opens its own INSERT; commas go before every other
                        // row, so no trailing comma is produced.
                        if (filas++ % 1000 != 0)
                        {
                            query.Append(",");
                        }
                        else
                        {
                            query.AppendLine("INSERT INTO @Tabla (UUID) VALUES ");
                        }
                        // Each UUID goes in as a quoted literal after Funciones.sqlEscape; the
                        // table type's column is NVARCHAR(36).
                        query.AppendLine("(" + "'" + Funciones.sqlEscape(row["UUID"].ToString()) + "'" + ")");
                    }
                    // The scalar variables are declared after the INSERTs and before the resource
                    // body, so every variable exists by the time the body runs.
                    query.AppendLine("DECLARE @PORFECHATIMBRADO BIT;");
                    query.AppendLine(string.Format("SET @PORFECHATIMBRADO = {0};", porFechaTimbrado ? 1 : 0));
                    query.AppendLine("DECLARE @ORIGEN NVARCHAR (100);");
                    query.AppendLine("SET @ORIGEN = '" + Funciones.sqlEscape(_origen) + "';");
                    query.AppendLine(Resources.AuditaNet_GetFacturasUUID);
                    DataTable dtResultado = SqlHelper.ExecuteDatatable(query.ToString(), ConexionAuditaNet);
                    return dtResultado;
                }
            }
            catch (Exception _Ex)
            {
                // Failures from type creation, the TVP call or the fallback batch all surface
                // under this prefix.
                throw new Exception("CargarFacturasUUID: " + _Ex.Message);
            }
        }

        public DataTable CargardtPolizas(int anio, int mes, string ConexionProyectoActual)
        {
            try
            {
                // This existence check uses the overload without a connection string, while the
                // procedure call and the batch both go to ConexionProyectoActual.
                if (SqlHelper.StoreProcedureExists("SP_ContaNet_GetPolizasAnioMes"))
                {
                    var listParams = new Hashtable();
                    listParams.Add("@ANIO", anio);
                    listParams.Add("@MES", mes);

                    DataTable dtResultado = SqlHelper.GetTableFromStoredProcedure("SP_ContaNet_GetPolizasAnioMes", listParams, ConexionProyectoActual, 900);
                    return dtResultado;
                }
                else
                {
                    StringBuilder query = new StringBuilder();
                    query.AppendLine("DECLARE @ANIO INT;");
                    query.AppendLine(string.Format("SET @ANIO = {0};", anio));
                    query.AppendLine("DECLARE @MES INT;");
                    query.AppendLine(string.Format("SET @MES = {0};", mes));
                    query.AppendLine(Resources.ContaNet_GetPolizasAnioMes);

                    DataTable dtResultado = SqlHelper.ExecuteDatatable(query.ToString(), ConexionProyectoActual);
                    return dtResultado;
                }
            }
            catch (Exception _Ex)
            {
                throw new Exception("CargardtPolizas: " + _Ex.Message);
            }
        }

        /// <summary>
        /// Sends the UUIDs of facturasSinPolizaTable to the project database. Nothing is created
        /// here; both paths need ParametroTableType to exist there, which
        /// CreateSP_ContaNet_GetPolizasUUID arranges.
        /// </summary>
        public DataTable Cargar_Polizas_UUID(DataTable facturasSinPolizaTable, string ConexionProyectoActual)
        {
            try
            {
                if (SqlHelper.StoreProcedureExists("SP_ContaNet_GetPolizasUUID", ConexionProyectoActual))
                {
                    using (SqlConnection cn = new SqlConnection(ConexionProyectoActual))
                    {
                        cn.Open();
                        using (SqlCommand cmd = new SqlCommand("SP_ContaNet_GetPolizasUUID", cn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // Same TVP setup as in CargarFacturasUUID, with @Tabla as the only
                            // parameter.
                            SqlParameter tvpParam = new SqlParameter("@Tabla", SqlDbType.Structured);
                            tvpParam.TypeName = "ParametroTableType";
                            tvpParam.Value = facturasSinPolizaTable;
                            cmd.Parameters.Add(tvpParam);

                            // Ejecutar y llenar un DataTable
                            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                            DataTable dt = new DataTable();
                            adapter.Fill(dt);
                            return dt;
                        }
                    }
                }
                else
                {
                    // An empty table writes no INSERT; each run of 1000 rows opens its own.
                    StringBuilder query = new StringBuilder();
                    query.AppendLine("DECLARE @Tabla ParametroTableType;");
                    int filas = 0;
                    // The batching matches CargarFacturasUUID: rows 0, 1000, 2000 and so on each
                    // start a new INSERT.
                    foreach (DataRow row in facturasSinPolizaTable.Rows)
                    {
                        if (filas++ % 1000 != 0)
                        {
                            query.Append(",");
                        }
                        else
                        {
                            query.AppendLine("INSERT INTO @Tabla (UUID) VALUES ");
                        }
                        query.AppendLine("(" + "'" + Funciones.sqlEscape(row["UUID"].ToString()) + "'" + ")");
                    }
                    // No other variables are declared, as the procedure header takes only @Tabla.
                    query.AppendLine(Resources.ContaNet_GetPolizasUUID);
                    DataTable dtResultado = SqlHelper.ExecuteDatatable(query.ToString(), ConexionProyectoActual);
                    return dtResultado;
                }
            }
            catch (Exception _Ex)
            {
                throw new Exception("Cargar_Polizas_UUID: " + _Ex.Message);
            }
        }

        /// <summary>
        /// Creates SP_ContaNet_GetPolizasAnioMes from the resource body when the existence check
        /// finds none. A failing CREATE is swallowed and the method returns normally, so callers
        /// cannot tell from here whether the procedure now exists.
        /// </summary>
        public void CreateSP_ContaNet_GetPolizasAnioMes(string ConexionProyectoActual)
        {
            try
            {
                // Checked with the overload without a connection string, while the CREATE runs on
                // ConexionProyectoActual.
                if (!SqlHelper.StoreProcedureExists("SP_ContaNet_GetPolizasAnioMes"))
                {
                    try // maneja este error, que puede suceder cuando hay 2 transacciones en un mismo proceso
                    {
                        #region Crear el procedimiento de guardado
                        var query = new StringBuilder();
                        query.AppendLine("CREATE PROCEDURE [dbo].[SP_ContaNet_GetPolizasAnioMes]");
                        query.AppendLine("@ANIO INT,");
                        query.AppendLine("@MES INT");
                        query.AppendLine("AS");
                        query.AppendLine("BEGIN");
                        query.AppendLine("SET NOCOUNT ON;");
                        query.AppendLine(Resources.ContaNet_GetPolizasAnioMes);
                        query.AppendLine("END");
                        SqlHelper.ExecuteNonQuery(query.ToString(), ConexionProyectoActual);
                        #endregion
                    }
                    catch
                    {
                        // maneja este error, que puede suceder cuando hay 2 transacciones en un mismo proceso
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here carry the prefix ExistProcedureContaNET_Auditoria rather than this
                // method's name; only the existence check can reach this catch, since CREATE
                // failures are swallowed inside.
                throw new Exception("ExistProcedureContaNET_Auditoria: " + ex.Message);
            }
        }
        /// <summary>
        /// Ensures the table type, then the procedure that takes it as a READONLY parameter. Unlike
        /// the other creators, a failing CREATE is not swallowed and surfaces wrapped under this
        /// method's name.
        /// </summary>
        public void CreateSP_ContaNet_GetPolizasUUID(string ConexionProyectoActual)
        {
            try
            {
                // Runs before the procedure check on every call; the IF NOT EXISTS guard inside
                // makes it do nothing when the type already exists.
                CreateVariableTypeTable(ConexionProyectoActual);
                if (!SqlHelper.StoreProcedureExists("SP_ContaNet_GetPolizasUUID"))
                {
                    #region Crear el procedimiento de guardado
                    var query = new StringBuilder();
                    query.AppendLine("    CREATE PROCEDURE [dbo].[SP_ContaNet_GetPolizasUUID]");
                    query.AppendLine("    @Tabla ParametroTableType READONLY");
                    query.AppendLine("    AS");
                    query.AppendLine("    BEGIN");
                    query.AppendLine("SET NOCOUNT ON;");
                    query.AppendLine(Resources.ContaNet_GetPolizasUUID);
                    query.AppendLine("    END");
                    SqlHelper.ExecuteNonQuery(query.ToString(), ConexionProyectoActual);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw new Exception("CreateSP_ContaNet_GetPolizasUUID: " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the one-column UUID table type only when sys.types lists no table type of that
        /// name, so repeated calls do nothing. There is no try block: errors reach the callers
        /// unwrapped, and their own catches wrap them.
        /// </summary>
        public void CreateVariableTypeTable(string Conexion)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine("IF NOT EXISTS (SELECT name FROM sys.types WHERE name = N'ParametroTableType' AND is_table_type = 1)");
            query.AppendLine("CREATE TYPE ParametroTableType AS TABLE (UUID NVARCHAR(36))");
            SqlHelper.ExecuteNonQuery(query.ToString(), Conexion);
        }
    }
}
