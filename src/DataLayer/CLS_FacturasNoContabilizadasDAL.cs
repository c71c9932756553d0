/*
 * Runs two reporting stored procedures through one shared helper, ObtenerTabla, which builds the
 * parameter set and always uses CONFIG.SystemConnectionString. The detail query filters by month
 * and pages its rows, then gets month-name columns filled in; the summary query covers a whole
 * year with no paging. Errors are rethrown as new exceptions carrying a text prefix and the
 * original message.
 */
using System;
using System.Data;
using System.Collections;

using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;
using LORVAVEX.MINETRA.CoreFoundation.eCORE.LogicLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer
{
    public class CLS_FacturasNoContabilizadasDAL
    {
        public DataTable ObtenerFacturasNoContabilizadas(int anio, int mes, bool porFechaTimbrado, string origen, int registrosxPagina, int numeroPagina)
        {
            try
            {
                string StoreProcedure = "SP_Historico_Facturas_NoContabilizadas_Detalles";

                // Page numbers come in one-based; ObtenerTabla converts them to zero-based.
                DataTable dtFacturas = ObtenerTabla(StoreProcedure, anio, mes, porFechaTimbrado, origen, registrosxPagina, numeroPagina, true);
                if (dtFacturas != null && dtFacturas.Columns.Count > 0)
                {
                    foreach (DataRow row in dtFacturas.Rows)
                    {
                        // Month names use format "MMMM" in the current culture and are
                        // upper-cased, e.g. a May date under a Spanish culture gives MAYO; a null
                        // date cell makes Convert.ToDateTime throw, which ends the whole call.
                        row["MESTIMBRADO"] = Convert.ToDateTime(row["FECHATIMBRADO"]).ToString("MMMM").ToUpper();
                        row["MESFACTURACION"] = Convert.ToDateTime(row["FECHAFACTURACION"]).ToString("MMMM").ToUpper();
                    }
                }
                return dtFacturas;
            }
            catch (Exception _Ex)
            {
                // The prefix names the counter method, not this one.
                throw new Exception("ObtenerContadorFacturasNoContabilizadas: " + _Ex.Message);
            }
        }

        public DataTable ObtenerContadorFacturasNoContabilizadas(int anio, bool porFechaTimbrado, string origen)
        {
            try
            {
                string StoreProcedure = "SP_Historico_Facturas_NoContabilizadas_Resumen";

                // Month 0 and page size 0 are passed but not sent: filtrarxMes false drops @MES,
                // and a page size of 0 drops the paging parameters.
                DataTable dtFacturas = ObtenerTabla(StoreProcedure, anio, 0, porFechaTimbrado, origen, 0, 0, false);
                return dtFacturas;
            }
            catch (Exception _Ex)
            {
                throw new Exception("ObtenerResumenFacturasNoContabilizadas: " + _Ex.Message);
            }
        }

        public DataTable ObtenerTabla(string StoreProcedure, int anio, int mes, bool porFechaTimbrado, string origen, int registrosxPagina, int numeroPagina, bool filtrarxMes)
        {
            try
            {
                var listParams = new Hashtable();
                listParams.Add("@ANIO", anio);
                // The date-type flag goes to the procedure as @TIPOFECHA, as 1 or 0.
                listParams.Add("@TIPOFECHA", (porFechaTimbrado ? 1 : 0));
                listParams.Add("@ORIGEN", origen);
                if (filtrarxMes)
                    listParams.Add("@MES", mes);
                // Paging is sent only for a positive page size. The page number becomes
                // zero-based: page 3 sends @PAGINA 2, while 0 or a negative value is sent
                // unchanged.
                if (registrosxPagina > 0)
                {
                    listParams.Add("@REGISTROS", registrosxPagina);
                    if (numeroPagina > 0)
                        numeroPagina--;
                    listParams.Add("@PAGINA", numeroPagina);
                }

                DataTable dtResultado = SqlHelper.GetTableFromStoredProcedure(
                        StoreProcedure,
                        listParams,
                        CONFIG.SystemConnectionString, 900);
                return dtResultado;

            }
            catch (Exception _Ex)
            {
                throw new Exception("ObtenerTabla: " + _Ex.Message);
            }
        }
    }
}
