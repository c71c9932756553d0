/*
 * Exercises the ContaNET module from end to end: its identity strings, its default book list, and
 * ExecuteAssemblyBookStructure. That run must report progress in order, build books, procedures,
 * reports, menu entries and ribbon groups, and end with a commit. Other tests cover a run without
 * connection strings, a failing step that must roll back, the background image and theme rules,
 * the menu fix limited by version, the default rows that InsertaRegistrosDefault sends, and the
 * fields of the policy import book. Each test starts from the emptied shared state and working
 * folder of CLS_PruebaBase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.Properties;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.GLOBAL;
using Xunit;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.Tests
{
    public class CLS_ContaNETTests : CLS_PruebaBase
    {
        /// <summary>
        /// Expected progress messages in exact order; the whole list is compared, so adding,
        /// dropping or reordering a step means editing this array.
        /// </summary>
        private static readonly string[] m_Mensajes =
        {
            "Verificando procedimientos almacenados...", "Verificando reportes default...", "Verificando subconjuntos...",
            "Descargando catálogos de CFDI...", "Aplicando correcciones...", "Verificando tabla de certificados...",
            "Actualizando tabla de certificados...", "Actualizando tabla de pólizas...", "Verificando plantillas de correo...",
            "Verificando registros default (INVERT)...", "Verificando sistema contable ERP Balanza...",
            "Verificando sistema contable Pólizas XML...", "Verificando sistema contable ERP Pólizas...",
            "Verificando procedimiento almacenado de Cuentas Flujo...", "Verificando comparador de sistemas contables...",
            "Finalizando verificación..."
        };

        [Fact]
        public void Identidad_DelModulo()
        {
            var module = new CLS_ContaNET();

            Assert.Equal("ContaNET", module.GetAssemblyName());
            Assert.Equal("Módulo Contabilidad Electrónica.", module.GetAssemblyDescription());
            Assert.Equal("", module.GetAssemblyUrl());
            Assert.IsAssignableFrom<Image>(module.GetAssemblyIcon());
        }

        [Fact]
        public void Libros_CadaLibroUnaVez_YLosDeInvertXMLQueFaltan()
        {
            var names = new CLS_ContaNET().GetDefaultBookStruct().Select(b => b.Book.Name).ToList();

            // There are 21 names with no duplicates ignoring case: ContaNET_MetodoPago appears
            // once in that spelling and the all-caps form does not, so a book listed under both
            // spellings breaks the count.
            Assert.Equal(21, names.Count);
            Assert.Equal(names.Count, names.Distinct(StringComparer.OrdinalIgnoreCase).Count());
            Assert.Contains("ContaNET_CatalogoSAT", names);
            Assert.Contains("ContaNET_CuentasIngreso", names);
            Assert.Contains("anios", names);
            Assert.Contains("ContaNET_MetodoPago", names);
            Assert.DoesNotContain("CONTANET_METODOPAGO", names);
        }

        [Fact]
        public void Verificacion_ConstruyeTodo_YConfirma()
        {
            var module = new CLS_ContaNET();
            var mensajes = new List<string>();
            // The handler reads the first row of ProgressTable at each event, so the message must
            // already be written there when the event fires.
            module.OnStatusMessageChange += (sender, e) => mensajes.Add((string)module.ProgressTable.Rows[0]["Message"]);

            int books = module.ExecuteAssemblyBookStructure();

            Assert.Equal(m_Mensajes, mensajes);
            // After a successful run Cierre must read Commit, against RollBack in the failure test
            // below.
            Assert.Equal("Commit", SqlHelper.CHKConnections.Cierre);
            var bookNames = module.GetDefaultBookStruct().Select(b => b.Book.Name).ToList();
            // The returned count equals the number of default books, and each of those names must
            // then resolve to an Id above zero.
            Assert.Equal(bookNames.Count, books);
            Assert.All(bookNames, name => Assert.True(new CLS_Book().GetId(name) > 0, name));
            Assert.All(new[] { "SP_Historico_Facturas_NoContabilizadas_Detalles", "SP_Historico_Facturas_NoContabilizadas_Resumen",
                "SP_ContaNET_Auditoria_VsAuditaNET", "SP_ContaNET_Auditoria_ContaNETVsAuditaNET_N", "sp_ContaNET_ContabilidadElectronicaCatalogo",
                "sp_ContaNET_ContabilidadElectronicaBalanza", "sp_ContaNET_ContabilidadElectronicaPolizas" },
                name => Assert.True(SqlHelper.StoreProcedureExists(name), name));
            Assert.All(new[] { "ContaNET_AuditoriaVsAuditaNET", "ContaNET_AuditoriaContaNETVsAuditaNET_N", "ContaNET_Catalogo", "ContaNET_Balanza",
                "ContaNET_Polizas", "ContaNET_PapelDeTrabajoERP", "ContaNET_ConciliacionMovimientosBanco", "ContaNET_ConciliacionContabilidadvsSAT" },
                name => Assert.True(new CLS_ReportBAL().GetId(name) > 0, name));

            // Of 56 menu entries, the 33 of type REPORTE, ARBOL, TABLA or BOOK point at a target
            // and need a positive TargetId; two spot checks tie given codes to the Ids of the
            // anios book and the ContaNET_Catalogo report.
            Assert.Equal(56, CLS_MENU.Menu.Count);
            var conId = CLS_MENU.Menu.Where(x => new[] { "REPORTE", "ARBOL", "TABLA", "BOOK" }.Contains(x.Type)).ToList();
            Assert.Equal(33, conId.Count);
            Assert.All(conId, x => Assert.True(x.TargetId > 0, x.Caption));
            Assert.Equal(new CLS_Book().GetId("anios"), CLS_MENU.Menu.Single(x => x.Code == "0502020024").TargetId);
            Assert.Equal(new CLS_ReportBAL().GetId("ContaNET_Catalogo"), CLS_MENU.Menu.Single(x => x.Code == "0502030007").TargetId);

            // Groups are sorted by Position and flattened to "Caption: item, item" strings, so one
            // comparison checks group order, item order and captions.
            var ribbon = CLS_RibbonConfiguration.Groups.OrderBy(g => g.Position).Select(g => g.Caption + ": " + string.Join(", ", g.Items.Select(i => i.Caption)));
            Assert.Equal(new[]
            {
                "Importación: Importar Layouts XLS (CT y BL), Importar Layouts XLS (PL)",
                "Conciliación: Auditoria ContaNET vs AuditaNET",
                "Operación: Catálogo de Cuentas, Balanza de Comprobación, Libro de Pólizas, Válidador Pólizas vs Balanza"
            }, ribbon);
        }

        [Fact]
        public void Verificacion_SinConexion_NoHaceNada()
        {
            // With both connection strings cleared the run must return 0 and touch nothing: no
            // connection record, no menu and no book Id.
            CONFIG.SystemConnectionString = null;
            CONFIG.EstuderConnectionString = null;

            Assert.Equal(0, new CLS_ContaNET().ExecuteAssemblyBookStructure());
            Assert.Null(SqlHelper.CHKConnections);
            Assert.Empty(CLS_MENU.Menu);
            Assert.Equal(0, new CLS_Book().GetId("ContaNET_CatalogoSAT"));
        }

        [Fact]
        public void Verificacion_UnPasoFalla_DeshaceYAvisa()
        {
            // A directory with the background file's name makes writing that file fail partway
            // through the run; the error must carry the
            // CLS_CheckContaNET.ExecuteAssemblyBookStructure prefix, the connection must end in
            // RollBack and the menu must stay empty.
            new CLS_ClientConfiguration().Save(new CLS_EstuderConfigurationInfo { ImageName = "minetra.jpg", Theme = "Basic" });
            Directory.CreateDirectory("LORVAVEX_Background.png");

            var error = Assert.Throws<Exception>(() => new CLS_ContaNET().ExecuteAssemblyBookStructure());

            Assert.StartsWith("CLS_CheckContaNET.ExecuteAssemblyBookStructure:", error.Message);
            Assert.Equal("RollBack", SqlHelper.CHKConnections.Cierre);
            Assert.Empty(CLS_MENU.Menu);
        }

        /// <summary>
        /// A stock image name and an empty name both count as unwanted: the run writes
        /// LORVAVEX_Background.png into the working folder, saves its bytes as the image and
        /// switches the theme.
        /// </summary>
        [Theory]
        [InlineData("minetra.jpg")]
        [InlineData("")]
        public void FondoNoDeseado_EscribeYGuardaElFondoDelModulo(string imagen)
        {
            new CLS_ClientConfiguration().Save(new CLS_EstuderConfigurationInfo { ImageName = imagen, Theme = "Basic" });

            new CLS_ContaNET().ExecuteAssemblyBookStructure();

            var config = new CLS_ClientConfiguration().GetConfig();
            Assert.Equal("LORVAVEX_Background.png", config.ImageName);
            Assert.Equal(File.ReadAllBytes(Path.Combine(WorkFolder, "LORVAVEX_Background.png")), config.Image);
            Assert.Equal("Office 2019 White", config.Theme);
        }

        [Fact]
        public void FondoPropio_SeConserva()
        {
            // A custom image name must keep its name, bytes and theme, and no background file may
            // be written.
            var logo = new byte[] { 1, 2, 3 };
            new CLS_ClientConfiguration().Save(new CLS_EstuderConfigurationInfo { ImageName = "logo_empresa.png", Image = logo, Theme = "Office 2019 Black" });

            new CLS_ContaNET().ExecuteAssemblyBookStructure();

            var config = new CLS_ClientConfiguration().GetConfig();
            Assert.Equal("logo_empresa.png", config.ImageName);
            Assert.Equal(logo, config.Image);
            Assert.Equal("Office 2019 Black", config.Theme);
            Assert.False(File.Exists("LORVAVEX_Background.png"));
        }

        [Fact]
        public void CorreccionDeMenu_SoloHastaLaVersion4006()
        {
            // The result table is registered under this exact text, so it is built the same way,
            // line endings included, as the version query that MenuOptionFixes runs.
            var query = new StringBuilder();
            query.AppendLine("DECLARE @VERSION NVARCHAR(30)");
            query.AppendLine("SELECT @VERSION = Version FROM dbSatellites WHERE ProgramCode = 'ContaNET'");
            query.AppendLine("SELECT @VERSION AS VERSION");
            // The expected batch is the resource with both placeholders replaced by the arguments
            // given to MenuOptionFixes.
            string fix = Resources.src_MenuOptionsFixes.Replace("@DefaultWinFormsDLL", "ContaNET.Win.dll").Replace("@m_AssemblyName", "ContaNET");

            foreach (var version in new[] { "4.0.0.6", " ", "4.0.1.0" })
            {
                // Cleared on each pass so the recorded executions hold only this version's run.
                SqlHelper.Reiniciar();
                var table = new DataTable();
                table.Columns.Add("VERSION");
                table.Rows.Add(version);
                SqlHelper.PonerResultado(query.ToString(), table);

                new CLS_Fixes_BAL().MenuOptionFixes("ContaNET.Win.dll", "ContaNET");

                var sent = SqlHelper.Ejecuciones(EstuderConnection).Select(x => x.Texto);
                if (version == "4.0.1.0") Assert.Empty(sent); else Assert.Equal(new[] { fix }, sent);
            }
        }

        [Fact]
        public void RegistrosDefault_EnviaCadaRenglonASuLibro()
        {
            var module = new CLS_ContaNET();
            module.ExecuteAssemblyBookStructure();
            // The structure run comes first so the books and their header tables exist; clearing
            // afterwards leaves only the inserts in the record.
            SqlHelper.Reiniciar();

            module.InsertaRegistrosDefault();

            var sent = SqlHelper.Ejecuciones(SystemConnection);
            // Picks one parameter, in send order, from the inserts aimed at a book's header table,
            // found through GetHeaderTableName.
            Func<string, string, IEnumerable<string>> valores = (table, field) =>
                sent.Where(x => x.Texto.Contains("INSERT INTO [" + new CLS_MAESTRA().GetHeaderTableName(table) + "]")).Select(x => (string)x.Parametros["@" + field]);
            // 16 rows: 6 grouping codes, 3 policy types, 3 currencies and 4 payment methods, each
            // statement guarded by IF NOT EXISTS.
            Assert.Equal(16, sent.Count);
            Assert.Equal(new[] { "100", "100.01", "101", "101.01", "102", "102.01" }, valores("ContaNET_CodAgrupadorSAT", "CodAgrup"));
            Assert.Equal(new[] { "Ingreso", "Egreso", "Diario" }, valores("ContaNET_TipoPolizaSAT", "Descripcion"));
            Assert.Equal(new[] { "1", "2", "3" }, valores("ContaNET_TipoPolizaSAT", "Clave"));
            Assert.Equal(new[] { "MXN", "USD", "EUR" }, valores("ContaNET_Moneda", "Clave"));
            Assert.Equal(new[] { "Efectivo", "Cheque nominativo", "Transferencia electrónica de fondos", "Tarjeta de crédito" }, valores("ContaNET_MetodoPago", "Descripcion"));
            Assert.All(sent, x => Assert.Contains("IF NOT EXISTS", x.Texto));
        }

        [Fact]
        public void ImportacionDePolizas_ElLibroTieneLasColumnasQueLee()
        {
            new CLS_ContaNET().ExecuteAssemblyBookStructure();

            // The book needs a header table and at least these six fields; extra fields pass,
            // since only a subset is checked.
            Assert.NotEmpty(new CLS_MAESTRA().GetHeaderTableName("ContaNET_NewPolizasSAT"));
            var fields = new CLS_Book().GetStructure("ContaNET_NewPolizasSAT").Fields.Select(f => f.Name);
            Assert.Subset(new HashSet<string>(fields), new HashSet<string> { "NUM_DOC", "CVE_BLOQ", "USUARIO", "MESPERIODO", "ANIOPERIODO", "UUID_CFDI" });
        }
    }
}
