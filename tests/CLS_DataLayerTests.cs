/*
 * Checks the SQL that the ContaNET data access classes send: which procedure is created or called,
 * with which parameters, on which connection, and the inline batches used when a procedure is
 * absent. CLS_CargarFacturas_DAL is given explicit connection strings, while
 * CLS_FacturasNoContabilizadasDAL is expected to use the system connection set by the base class.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.Tests
{
    public class CLS_DataLayerTests : CLS_PruebaBase
    {
        private const string AuditaNet = "Server=localhost;Database=AuditaNET";
        private const string Proyecto = "Server=localhost;Database=Proyecto";

        [Fact]
        public void CargardtFacturas_CreaElProcedimiento_YLoLlama()
        {
            var facturas = new DataTable();
            facturas.Columns.Add("UUID");
            facturas.Rows.Add("A1B2");
            // This table is what the procedure call hands back, so its UUID must show up in
            // result.
            SqlHelper.PonerResultado("SP_AuditaNet_GetFacturasAnioMes", facturas);
            var dal = new CLS_CargarFacturas_DAL();

            // Called twice: the procedure must be created only once, and the boolean must reach
            // @PORFECHATIMBRADO as 1, then 0.
            DataTable result = dal.CargardtFacturas(2024, 3, true, "XML", AuditaNet);
            dal.CargardtFacturas(2024, 3, false, "XML", AuditaNet);

            Assert.True(SqlHelper.StoreProcedureExists("SP_AuditaNet_GetFacturasAnioMes", AuditaNet));
            var sent = SqlHelper.Ejecuciones(AuditaNet);
            Assert.Single(sent, x => x.Texto.StartsWith("CREATE PROCEDURE [dbo].[SP_AuditaNet_GetFacturasAnioMes]") && x.Texto.Contains(Resources.AuditaNet_GetFacturasAnioMes));
            var calls = sent.Where(x => x.Texto == "SP_AuditaNet_GetFacturasAnioMes").ToList();
            Assert.Equal(new object[] { 1, 0 }, calls.Select(x => x.Parametros["@PORFECHATIMBRADO"]));
            Assert.All(calls, x => Assert.Equal(new object[] { 2024, 3, "XML" }, new[] { x.Parametros["@ANIO"], x.Parametros["@MES"], x.Parametros["@ORIGEN"] }));
            Assert.Equal("A1B2", result.Rows[0]["UUID"]);
        }

        [Fact]
        public void CargardtPolizas_SinProcedimiento_CorreElLoteEnLinea()
        {
            // With no procedure present, a single batch is sent that declares and sets @ANIO and
            // @MES ahead of the resource query text.
            new CLS_CargarFacturas_DAL().CargardtPolizas(2024, 3, Proyecto);

            var batch = SqlHelper.Ejecuciones(Proyecto).Single().Texto;
            Assert.StartsWith(string.Join(Environment.NewLine, "DECLARE @ANIO INT;", "SET @ANIO = 2024;", "DECLARE @MES INT;", "SET @MES = 3;"), batch);
            Assert.Contains(Resources.ContaNet_GetPolizasAnioMes, batch);
        }

        [Fact]
        public void Cargar_Polizas_UUID_SinProcedimiento_UnInsertPorCadaMilRenglones()
        {
            var uuids = new DataTable();
            uuids.Columns.Add("UUID");
            var dal = new CLS_CargarFacturas_DAL();
            // An empty table first, whose batch must have no VALUES clause; then 1001 rows, which
            // must split into two INSERT INTO @Tabla statements, the first holding UUID0 to
            // UUID999 and the second starting at UUID1000.
            dal.Cargar_Polizas_UUID(uuids, Proyecto);
            for (int i = 0; i < 1001; i++) uuids.Rows.Add("UUID" + i);

            dal.Cargar_Polizas_UUID(uuids, Proyecto);

            var batches = SqlHelper.Ejecuciones(Proyecto).Select(x => x.Texto).ToList();
            Assert.DoesNotContain("VALUES", batches[0]);
            Assert.Equal(2, Regex.Matches(batches[1], "INSERT INTO @Tabla").Count);
            Assert.Contains("('UUID999')" + Environment.NewLine + "INSERT INTO @Tabla (UUID) VALUES " + Environment.NewLine + "('UUID1000')", batches[1]);
        }

        [Fact]
        public void FacturasNoContabilizadas_PaginaUno_YNombresDeMes()
        {
            var facturas = new DataTable();
            foreach (var column in new[] { "UUID", "MESTIMBRADO", "MESFACTURACION" }) facturas.Columns.Add(column);
            facturas.Columns.Add("FECHATIMBRADO", typeof(DateTime));
            facturas.Columns.Add("FECHAFACTURACION", typeof(DateTime));
            // The month columns arrive blank and must be filled from the dates as upper-case
            // Spanish month names under es-MX: 2 March gives MARZO, 28 February gives FEBRERO.
            facturas.Rows.Add("A1B2", "", "", new DateTime(2024, 3, 2), new DateTime(2024, 2, 28));
            SqlHelper.PonerResultado("SP_Historico_Facturas_NoContabilizadas_Detalles", facturas);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");

            DataTable result = new CLS_FacturasNoContabilizadasDAL().ObtenerFacturasNoContabilizadas(2024, 3, true, "XML", 50, 1);
            // Restored before the asserts so later tests run under the earlier culture.
            Thread.CurrentThread.CurrentCulture = culture;

            var call = SqlHelper.Ejecuciones(SystemConnection).Single();
            Assert.Equal("SP_Historico_Facturas_NoContabilizadas_Detalles", call.Texto);
            // Page 1 is sent as @PAGINA 0, so the call shifts the 1-based page down by one; true
            // arrives as @TIPOFECHA 1.
            Assert.Equal(new object[] { 2024, 1, "XML", 3, 50, 0 }, new[] { "@ANIO", "@TIPOFECHA", "@ORIGEN", "@MES", "@REGISTROS", "@PAGINA" }.Select(p => call.Parametros[p]));
            Assert.Equal("MARZO", result.Rows[0]["MESTIMBRADO"]);
            Assert.Equal("FEBRERO", result.Rows[0]["MESFACTURACION"]);
        }

        [Fact]
        public void ResumenFacturasNoContabilizadas_SinMesNiPaginas()
        {
            // The summary sends only @ANIO, @ORIGEN and @TIPOFECHA, with false as 0, and no month
            // or paging parameters.
            new CLS_FacturasNoContabilizadasDAL().ObtenerContadorFacturasNoContabilizadas(2024, false, "XML");

            var call = SqlHelper.Ejecuciones(SystemConnection).Single();
            Assert.Equal("SP_Historico_Facturas_NoContabilizadas_Resumen", call.Texto);
            Assert.Equal(new[] { "@ANIO", "@ORIGEN", "@TIPOFECHA" }, call.Parametros.Keys.Cast<string>().OrderBy(k => k));
            Assert.Equal(0, call.Parametros["@TIPOFECHA"]);
        }
    }
}
