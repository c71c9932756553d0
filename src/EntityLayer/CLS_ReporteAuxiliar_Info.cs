/*
 * Models an account auxiliary report in three levels. The header has the same taxpayer, period and
 * certificate fields as the folio report and lists accounts. Each account has opening and closing
 * balances and a list of detail lines. Each line has a date, policy identifier, concept, debit and
 * credit. The nested field-name classes give the source column for each property. The lists are
 * virtual and uninitialized, so they are null until set.
 */
using System;
using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer
{
    public class CLS_AuxCts_AuxiliarCtas
    {
        #region CLS_AuxCts_AuxiliarCtas Members

        /// <summary>
        /// The class name is spelled DatabseFieldName here, unlike DataBaseFieldName in the other
        /// classes, so references must use this spelling.
        /// </summary>
        public class DatabseFieldName
        {
            public const String Version = "VersionDocumentoSAT";
            public const String RFC = "RFCcontribuyente";
            public const String Mes = "MesPeriodo";
            public const String Anio = "AnioPeriodo";
            public const String TipoSolicitud = "TipoSolicitud";
            public const String NumOrden = "NumOrden";
            public const String NumTramite = "NumTramite";
            public const String Sello = "Sello";
            public const String noCertificado = "noCertificado";
            public const String Certificado = "Certificado";
        }
        public String Version { get; set; } // DatabseFieldName.Version
        public String RFC { get; set; } // DatabseFieldName.RFC
        public String Mes { get; set; } // DatabseFieldName.Mes
        public Int32 Anio { get; set; } // DatabseFieldName.Anio
        public String TipoSolicitud { get; set; } // DatabseFieldName.TipoSolicitud
        public String NumOrden { get; set; } // DatabseFieldName.NumOrden
        public String NumTramite { get; set; } // DatabseFieldName.NumTramite
        public String Sello { get; set; } // DatabseFieldName.Sello
        public String noCertificado { get; set; } // DatabseFieldName.noCertificado
        public String Certificado { get; set; } // DatabseFieldName.Certificado
        /// <summary>
        /// Virtual lets a derived type override the list; it stays null until assigned.
        /// </summary>
        public virtual List<CLS_AuxCts_Cuenta> Cuenta { get; set; }
        #endregion

    }

    public class CLS_AuxCts_Cuenta
    {
        #region CLS_AuxCts_Cuenta Members


        public class DataBaseFieldName
        {
            /// <summary>
            /// NumCta and DesCta read the columns NumCuenta and DescCta, so the property name
            /// cannot be used as the column name.
            /// </summary>
            public const String NumCta = "NumCuenta";
            public const String DesCta = "DescCta";
            public const String SaldoIni = "SaldoIni";
            public const String SaldoFin = "SaldoFin";
        }
        public String NumCta { get; set; } // DataBaseFieldName.NumCta
        public String DesCta { get; set; } // DataBaseFieldName.DesCta
        /// <summary>
        /// Balances are Double, so sums of many lines can pick up binary rounding differences that
        /// decimal would avoid.
        /// </summary>
        public Double SaldoIni { get; set; } // DataBaseFieldName.SaldoIni
        public Double SaldoFin { get; set; } // DataBaseFieldName.SaldoFin

        /// <summary>
        /// Holds the movements of this account. It is null until set, so code that walks it must
        /// handle a missing list.
        /// </summary>
        public virtual List<CLS_AuxCts_DetalleAux> DetalleAux { get; set; }
        #endregion

    }
    public class CLS_AuxCts_DetalleAux
    {
        #region CLS_AuxCts_DetalleAux Members

        public class DataBaseFieldName
        {
            public const String Fecha = "Fecha";
            public const String NumUnIdenPol = "NumUnIdenPol";
            public const String Concepto = "Concepto";
            /// <summary>
            /// Debe reads the Cargos column and Haber reads Creditos, so the property names do not
            /// match the source names.
            /// </summary>
            public const String Debe = "Cargos";
            public const String Haber = "Creditos";
        }
        /// <summary>
        /// Fecha is a DateTime, so the source value must convert to a date; its column name matches
        /// the one in the folio detail class.
        /// </summary>
        public DateTime Fecha { get; set; } // DataBaseFieldName.Fecha
        public String NumUnIdenPol { get; set; } // DataBaseFieldName.NumUnIdenPol
        public String Concepto { get; set; } // DataBaseFieldName.Concepto
        public Double Debe { get; set; } // DataBaseFieldName.Debe
        public Double Haber { get; set; } // DataBaseFieldName.Haber
        #endregion



    }
}
