// Stand-in for the suite's other modules that ContaNET calls: InvertXML (its books, default records
// and account systems with their trees and basic reports), Facturak (certificate and company books)
// and INVERTCore's CFDI catalogs, which the real suite downloads from the tax authority's server and
// this stand-in does not reach.
using System;
using System.Collections.Generic;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer
{
    public class CLS_CHK_InfoSAT_BAL
    {
        internal static readonly HashSet<string> SistemasContables = new HashSet<string>();

        /// <summary>InvertXML's books; one of them the module also has, under other letter case.</summary>
        public List<CLS_BookStructure> GetDefaultBookStruct()
        {
            var anios = new CLS_BookStructure("anios", "Años", "InvertXML");
            anios.AddField("Anio", "INT");
            var metodoPago = new CLS_BookStructure("CONTANET_METODOPAGO", "Métodos de pago", "InvertXML");
            metodoPago.AddField("Clave", "NVARCHAR(10)");
            return new List<CLS_BookStructure> { anios, metodoPago };
        }

        public void InsertaRegistrosDefault()
        {
        }

        public void AccountSystemRegistrosDefault(string accountSystem)
        {
        }

        public void CreateAccountSystem(string accountSystem, string name, string description)
        {
            SistemasContables.Add(accountSystem);
        }

        public void CreateCuentaFlujoProcedure()
        {
        }
    }

    public class CLS_CuentaContableBAL
    {
        private readonly string m_AccountSystem;

        public CLS_CuentaContableBAL(string accountSystem)
        {
            m_AccountSystem = accountSystem;
        }

        /// <summary>The account tree of a system that CreateAccountSystem made, else null.</summary>
        public CLS_BookTreeStructCfgInfo GetOrCreateCuentaContableTreeConfig()
        {
            return CLS_CHK_InfoSAT_BAL.SistemasContables.Contains(m_AccountSystem) ? new CLS_Book().GetOrCreateTreeConfig(m_AccountSystem + "_Cuentas") : null;
        }
    }

    public class CLS_DepartamentoBAL
    {
        private readonly string m_AccountSystem;

        public CLS_DepartamentoBAL(string accountSystem)
        {
            m_AccountSystem = accountSystem;
        }

        /// <summary>The department tree of a system that CreateAccountSystem made, else null.</summary>
        public CLS_BookTreeStructCfgInfo GetOrCreateDeptoContableTreeConfig()
        {
            return CLS_CHK_InfoSAT_BAL.SistemasContables.Contains(m_AccountSystem) ? new CLS_Book().GetOrCreateTreeConfig(m_AccountSystem + "_Departamentos") : null;
        }
    }

    public static class CLS_BasicReports_BAL
    {
        private static readonly string[] m_Reportes = { "cxcBalanceGeneral", "cxcEstadoDeResultados", "cxcBalanzaDeComprobacion", "cxcAuxiliarDeCuentas", "cxcAuxiliarDeCuentasAnual", "cxcPolizasxFecha", "cxcPolizasXFechaResumen" };

        public static void CreateAccountSystemBasicReports(string accountSystem)
        {
            var reportBAL = new CLS_ReportBAL();
            foreach (string reporte in m_Reportes)
            {
                string name = accountSystem + "_" + reporte;
                if (reportBAL.GetId(name) == 0) reportBAL.CreateReport(name, reporte, "InvertXML", "SELECT '" + name + "' AS REPORTE");
            }
        }
    }

    public static class CLS_SistemaContable_BAL
    {
        public static void Comparador_XML_ERPPolizas_report()
        {
            var reportBAL = new CLS_ReportBAL();
            if (reportBAL.GetId("InfoSAT_COMPARADOR_XML_ERPPOLIZAS") == 0)
                reportBAL.CreateReport("InfoSAT_COMPARADOR_XML_ERPPOLIZAS", "Comparador de UUIDs", "InvertXML", "SELECT 'InfoSAT_COMPARADOR_XML_ERPPOLIZAS' AS REPORTE");
        }
    }
}

namespace LORVAVEX.MINETRA.Satelites.Facturak
{
    public class CLS_CertificadoBAL
    {
        private const string BookName = "Facturak_Certificados";

        public CLS_BookStructure GetCertificateBookStructure(string programCode)
        {
            var book = new CLS_BookStructure(BookName, "Certificados de sello digital", programCode);
            book.AddField("NoCertificado", "NVARCHAR(20)");
            book.AddField("Certificado", "NVARCHAR(MAX)");
            return book;
        }

        public bool CheckIfBookExists()
        {
            return new CLS_Book().GetId(BookName) > 0;
        }

        public void CreateBook()
        {
            new CLS_Book().Register(GetCertificateBookStructure("Facturak"));
        }

        public void CheckFields()
        {
        }

        public void AlterTableCertificateTable()
        {
        }
    }

    public class CLS_CompaniaBAL
    {
        public CLS_BookStructure GetCompanyInfoBookStructure(string programCode)
        {
            var book = new CLS_BookStructure("Facturak_Compania", "Datos de la compañía", programCode);
            book.AddField("RFC", "NVARCHAR(13)");
            book.AddField("RazonSocial", "NVARCHAR(250)");
            return book;
        }
    }
}

namespace LORVAVEX.INVERTCore.BusinessLayer.DefaultBooks.CFDI40
{
    public class CLS_CFDIMaster
    {
        /// <summary>Downloads the CFDI catalogs in the real suite; here there is no server to reach.</summary>
        public void DescargaCatalogosCfdi33()
        {
        }
    }
}
