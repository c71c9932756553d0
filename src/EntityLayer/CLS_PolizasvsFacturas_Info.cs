/*
 * Bundles eight DataTables, the invoices, the ContaNET policies and the cross-comparison tables
 * between them, so they can travel as one object. None is created here, so each is null until
 * assigned.
 */
using System.Data;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer
{
    public class CLS_PolizasvsFacturas_Info
    {
        public DataTable Facturas { get; set; }
        public DataTable PolizasContaNET { get; set; }
        public DataTable PolizavsFactura { get; set; }
        public DataTable FacturavsPoliza { get; set; }
        public DataTable PolizasvsFacturas { get; set; }
        public DataTable FacturasvsPolizas { get; set; }
        public DataTable PolizasvsFacturas100 { get; set; }
        public DataTable PolizassinFacturas { get; set; }

    }
}
