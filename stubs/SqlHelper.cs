// Stand-in for the suite's SqlHelper and CLS_CHKConnections, which reach SQL Server in the real
// suite. This one is the server: per connection it keeps each batch or procedure call with its
// parameters, and the procedures that a CREATE PROCEDURE batch created. A query or call is answered
// with the table put there by PonerResultado for that procedure name or query text, else with an
// empty table (a scalar with null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using LORVAVEX.PROCNASA.GLOBAL;

namespace LORVAVEX.PROCNASA.DataAccess
{
    /// <summary>One batch or procedure call that reached the stand-in server.</summary>
    public class CLS_Ejecucion
    {
        public string Texto { get; set; }
        public Hashtable Parametros { get; set; }
    }

    public static class SqlHelper
    {
        private static readonly Dictionary<string, List<CLS_Ejecucion>> m_Ejecuciones = new Dictionary<string, List<CLS_Ejecucion>>();
        private static readonly Dictionary<string, HashSet<string>> m_Procedimientos = new Dictionary<string, HashSet<string>>();
        private static readonly Dictionary<string, DataTable> m_Resultados = new Dictionary<string, DataTable>();
        private static readonly Regex m_CreateProcedure = new Regex(@"CREATE\s+PROC(?:EDURE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?", RegexOptions.IgnoreCase);

        public static CLS_CHKConnections CHKConnections { get; set; }

        /// <summary>Puts on the server the rows that a procedure name or a query text answers.</summary>
        public static void PonerResultado(string procedimientoOConsulta, DataTable tabla)
        {
            m_Resultados[procedimientoOConsulta] = tabla;
        }

        /// <summary>The batches and calls that reached one connection, in their order.</summary>
        public static List<CLS_Ejecucion> Ejecuciones(string connectionString)
        {
            List<CLS_Ejecucion> lista;
            return m_Ejecuciones.TryGetValue(connectionString ?? "", out lista) ? lista : new List<CLS_Ejecucion>();
        }

        public static void Reiniciar()
        {
            m_Ejecuciones.Clear();
            m_Procedimientos.Clear();
            m_Resultados.Clear();
            CHKConnections = null;
        }

        public static int ExecuteNonQuery(string query, string connectionString)
        {
            return ExecuteNonQuery(query, null, connectionString);
        }

        public static int ExecuteNonQuery(string query, Hashtable parameters, string connectionString)
        {
            Registrar(query, parameters, connectionString);
            foreach (Match m in m_CreateProcedure.Matches(query))
                Procedimientos(connectionString).Add(m.Groups[1].Value);
            return 0;
        }

        public static DataTable ExecuteDatatable(string query, string connectionString)
        {
            Registrar(query, null, connectionString);
            return Resultado(query);
        }

        public static object ExecuteScalar(string query, string connectionString)
        {
            Registrar(query, null, connectionString);
            DataTable tabla = Resultado(query);
            return tabla.Rows.Count > 0 && tabla.Columns.Count > 0 ? tabla.Rows[0][0] : null;
        }

        public static DataTable GetTableFromStoredProcedure(string storedProcedure, Hashtable parameters, string connectionString, int timeout)
        {
            Registrar(storedProcedure, parameters, connectionString);
            return Resultado(storedProcedure);
        }

        public static bool StoreProcedureExists(string storedProcedure)
        {
            return StoreProcedureExists(storedProcedure, CONFIG.SystemConnectionString);
        }

        public static bool StoreProcedureExists(string storedProcedure, string connectionString)
        {
            return Procedimientos(connectionString).Contains(storedProcedure, StringComparer.OrdinalIgnoreCase);
        }

        private static void Registrar(string texto, Hashtable parametros, string connectionString)
        {
            string clave = connectionString ?? "";
            if (!m_Ejecuciones.ContainsKey(clave)) m_Ejecuciones[clave] = new List<CLS_Ejecucion>();
            m_Ejecuciones[clave].Add(new CLS_Ejecucion { Texto = texto, Parametros = parametros == null ? new Hashtable() : new Hashtable(parametros) });
        }

        private static HashSet<string> Procedimientos(string connectionString)
        {
            string clave = connectionString ?? "";
            if (!m_Procedimientos.ContainsKey(clave)) m_Procedimientos[clave] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            return m_Procedimientos[clave];
        }

        private static DataTable Resultado(string clave)
        {
            DataTable tabla;
            return m_Resultados.TryGetValue(clave, out tabla) ? tabla.Copy() : new DataTable();
        }
    }

    /// <summary>
    /// Opens the connections that CONFIG names; a connection string that is not set leaves its
    /// property null. How the transaction ended is kept in Cierre.
    /// </summary>
    public class CLS_CHKConnections
    {
        public string SystemConnection { get; private set; }
        public string EstuderConnection { get; private set; }
        public string Cierre { get; private set; }

        public void StartConnectionsAndTransactions()
        {
            SystemConnection = string.IsNullOrEmpty(CONFIG.SystemConnectionString) ? null : CONFIG.SystemConnectionString;
            EstuderConnection = string.IsNullOrEmpty(CONFIG.EstuderConnectionString) ? null : CONFIG.EstuderConnectionString;
        }

        public void CloseWithCommit()
        {
            Cierre = "Commit";
        }

        public void CloseWithRollBack()
        {
            Cierre = "RollBack";
        }
    }
}
