/*
 * Checks that a spreadsheet column configuration survives a round trip through SaveConfig and
 * LoadConfig, and what LoadConfig returns when nothing was saved. Each test runs in the fresh
 * working folder set up by CLS_PruebaBase, so the second test finds no earlier file.
 */
using System.IO;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer;
using Xunit;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.Tests
{
    public class CLS_ConfguracionExcelTests : CLS_PruebaBase
    {
        [Fact]
        public void SaveConfig_LoadConfig_DevuelveCadaConfiguracionConSusColumnas()
        {
            var config = new CLS_ConfguracionExcel_Info();
            // The two configurations differ in Id and in the name of their second column, so
            // swapped order or mixed-up columns would fail the checks below.
            for (int id = 1; id <= 2; id++)
            {
                var configuracion = new CLS_ConfguracionExcel_Info.CLS_Configuraciones_Info { Id = id };
                configuracion.Columns.Add(new CLS_ConfguracionExcel_Info.CLS_ColumnasExcel_Info { Columna = "NumCta", Tipo = "Texto", Obligatorio = "S", ColumnaExcel = "A" });
                configuracion.Columns.Add(new CLS_ConfguracionExcel_Info.CLS_ColumnasExcel_Info { Columna = "Debe" + id, Tipo = "Decimal", Obligatorio = "N", ColumnaExcel = "B", ValorDefault = "0" });
                config.Configuraciones.Add(configuracion);
            }

            CLS_ConfguracionExcel_Info.SaveConfig(config);
            var loaded = CLS_ConfguracionExcel_Info.LoadConfig();

            Assert.Equal(new[] { 1, 2 }, loaded.Configuraciones.ConvertAll(c => c.Id));
            var columna = loaded.Configuraciones[1].Columns[1];
            Assert.Equal(new[] { "Debe2", "Decimal", "N", "B", "0" }, new[] { columna.Columna, columna.Tipo, columna.Obligatorio, columna.ColumnaExcel, columna.ValorDefault });
            Assert.Equal("NumCta", loaded.Configuraciones[0].Columns[0].Columna);
        }

        [Fact]
        public void LoadConfig_SinArchivo_DevuelveConfiguracionVacia()
        {
            var loaded = CLS_ConfguracionExcel_Info.LoadConfig();

            Assert.Empty(loaded.Configuraciones);
            // LoadConfig is expected to create the Config folder even when it finds no file.
            Assert.True(Directory.Exists("Config"));
        }
    }
}
