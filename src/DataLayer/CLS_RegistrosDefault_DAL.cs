using System;
using System.Collections;
using System.Linq;
using System.Text;

using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    /// <summary>
    /// Inserta en un libro los registros de un catálogo default que aún no tiene.
    /// </summary>
    public class CLS_RegistrosDefault_DAL
    {
        /// <summary>
        /// The catalog is CSV text whose first line names the book's fields; a row whose key field
        /// value is already in the book is left as it is. Values go as parameters.
        /// </summary>
        public void InsertarRegistrosFaltantes(string bookName, string campoClave, byte[] catalogo)
        {
            try
            {
                string tabla = new CLS_MAESTRA().GetHeaderTableName(bookName);
                string[] lineas = Encoding.UTF8.GetString(catalogo).TrimStart('\uFEFF').Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                string[] campos = lineas[0].Split(',');

                var query = new StringBuilder();
                query.AppendLine(string.Format("IF NOT EXISTS (SELECT 1 FROM [{0}] WHERE [{1}] = @{1})", tabla, campoClave));
                query.AppendLine(string.Format("INSERT INTO [{0}] ([{1}]) VALUES (@{2});", tabla, string.Join("], [", campos), string.Join(", @", campos)));

                foreach (string linea in lineas.Skip(1))
                {
                    string[] valores = linea.Split(',');
                    var listParams = new Hashtable();
                    for (int i = 0; i < campos.Length; i++)
                        listParams.Add("@" + campos[i], valores[i]);
                    SqlHelper.ExecuteNonQuery(query.ToString(), listParams, CONFIG.SystemConnectionString);
                }
            }
            catch (Exception _Ex)
            {
                throw new Exception("InsertarRegistrosFaltantes: " + _Ex.Message);
            }
        }
    }
}
