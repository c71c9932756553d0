/*
 * Models a folio auxiliary report as nested objects. The header holds taxpayer, period, request
 * and certificate data and lists detail entries. Each entry has a policy identifier and date and
 * three voucher lists: national, other national and foreign. Each DataBaseFieldName class gives
 * the column read into the matching property, and some names differ, such as MontoTotal from
 * CompNalMontoTotal. No list is initialized, so each is null until filled.
 */
using System;
using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer
{
    public class CLS_RepAux_RepAuxFol
    {
        public class DataBaseFieldName
        {
            public const String Version = "VersionDocumentoSAT"; //0
            public const String RFC = "RFCcontribuyente"; //0
            public const String Mes = "MesPeriodo"; //0
            public const String Anio = "AnioPeriodo"; //0
            public const String TipoSolicitud = "TipoSolicitud"; //0
            public const String NumOrden = "NumOrden"; //0
            public const String NumTramite = "NumTramite"; //0
            public const String Sello = "Sello"; //0
            public const String noCertificado = "noCertificado"; //0
            public const String Certificado = "Certificado"; //0

        }
        public String Version { get; set; } //0
        public String RFC { get; set; } //0
        public String Mes { get; set; } //0
        /// <summary>
        /// Anio is an Int32 while Mes stays a string, so the AnioPeriodo value has to be converted
        /// to an integer when loaded.
        /// </summary>
        public Int32 Anio { get; set; } //0
        public String TipoSolicitud { get; set; } //0
        public String NumOrden { get; set; } //0
        public String NumTramite { get; set; } //0
        public String Sello { get; set; } //0
        public String noCertificado { get; set; } //0
        public String Certificado { get; set; } //0
        /// <summary>
        /// Null until assigned, because there is no constructor creating it.
        /// </summary>
        public List<CLS_RepAux_DetAuxFol> DetAuxFol { get; set; } //0-n
    }

    /// <summary>
    /// One detail entry of the report, grouping its vouchers under a single policy identifier and
    /// date.
    /// </summary>
    public class CLS_RepAux_DetAuxFol
    {
        public class DataBaseFieldName
        {
            public const String NumUnIdenPol = "NumUnIdenPol"; //0
            public const String Fecha = "Fecha"; //0
        }
        public String NumUnIdenPol { get; set; } //0
        public DateTime Fecha { get; set; } //0
        public List<CLS_RepAux_CompNal> CompNal { get; set; } //0-n
        public List<CLS_RepAux_ComprNalOtr> ComprNalOtr { get; set; } //0-n
        public List<CLS_RepAux_CompExt> CompExt { get; set; } //0-n
    }

    public class CLS_RepAux_CompNal
    {
        public class DataBaseFieldName
        {
            public const String UUID_CFDI = "UUID_CFDI"; //1
            /// <summary>
            /// The amount and the other voucher columns carry a CompNal prefix in the source,
            /// unlike the property names.
            /// </summary>
            public const String MontoTotal = "CompNalMontoTotal"; //1
            public const String RFC = "CompNalRFC"; //0
            public const String MetPagoAux = "CompNalMetPagoAux"; //0
            public const String Moneda = "CompNalMoneda"; //0
            public const String TipCambio = "CompNalTipoCambio"; //0
            public const String NumPoliza = "NumeroPoliza"; //0
        }
        public String UUID_CFDI { get; set; } //1
        /// <summary>
        /// Amount and exchange rate are decimal here, while CLS_ReporteAuxiliar_Info stores its
        /// amounts as Double.
        /// </summary>
        public decimal MontoTotal { get; set; } //1
        public String RFC { get; set; } //0
        public String MetPagoAux { get; set; } //0
        public String Moneda { get; set; } //0
        public decimal TipCambio { get; set; } //0
        public String NumPoliza { get; set; } //0
    }

    /// <summary>
    /// Has no members, so entries in ComprNalOtr carry no data beyond their count.
    /// </summary>
    public class CLS_RepAux_ComprNalOtr
    {
    }

    /// <summary>
    /// Has no members either, so CompExt lists hold only empty objects.
    /// </summary>
    public class CLS_RepAux_CompExt
    {
    }
}
