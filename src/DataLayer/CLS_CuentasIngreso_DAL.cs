/*
 * Resolves at construction the header table name for the book ContaNET_CuentasIngreso through
 * CLS_MAESTRA, using the system connection string taken from CONFIG.
 */
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA.GLOBAL;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    public class CLS_CuentasIngreso_DAL
    {
        public const string BookName = "ContaNET_CuentasIngreso";
        public CLS_MAESTRA MaestraDAL;
        /// <summary>
        /// Cadena de conexion (SQL Server)
        /// </summary>
        private string m_ConnectionString;
        /// <summary>
        /// Cadena de conexion (SQL Server)
        /// </summary>
        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }
        public string HeaderTableName = string.Empty;

        public CLS_CuentasIngreso_DAL()
        {
            // When CONFIG.SystemConnectionString is empty, ConnectionString stays null, MaestraDAL
            // is never created and HeaderTableName keeps its empty default.
            if (!string.IsNullOrEmpty(CONFIG.SystemConnectionString)) ConnectionString = CONFIG.SystemConnectionString;
            if (!string.IsNullOrEmpty(ConnectionString))
            {
                MaestraDAL = new CLS_MAESTRA();
                HeaderTableName = MaestraDAL.GetHeaderTableName(BookName);
            }
        }
    }
}
