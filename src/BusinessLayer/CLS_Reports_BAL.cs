/*
 * Keeps the module's stored procedures and reports in place. VerifyDefaultProcedures passes each
 * entry of m_DefaultProcedures to CLS_Reports_DAL, and every report getter goes through
 * GetOrCreateReport, which looks a report up by name and creates it under ProgramCode only when it
 * is absent. The audit and electronic-accounting getters build their query from one of those
 * procedures through GetProcedureQuery.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Procedimientos almacenados y reportes default del módulo.
    /// </summary>
    public class CLS_Reports_BAL
    {
        /// <summary>
        /// Program code under which reports are created; CLS_ContabilidadElectronicaBAL also uses
        /// it for its mail template.
        /// </summary>
        public const string ProgramCode = "ContaNET";

        /// <summary>
        /// The procedures that the module calls by name and those that its reports run, each created
        /// from the resource of the same name where it is missing.
        /// </summary>
        private static readonly string[] m_DefaultProcedures =
        {
            "SP_Historico_Facturas_NoContabilizadas_Detalles",
            "SP_Historico_Facturas_NoContabilizadas_Resumen",
            "SP_ContaNET_Auditoria_VsAuditaNET",
            "SP_ContaNET_Auditoria_ContaNETVsAuditaNET_N",
            "sp_ContaNET_ContabilidadElectronicaCatalogo",
            "sp_ContaNET_ContabilidadElectronicaBalanza",
            "sp_ContaNET_ContabilidadElectronicaPolizas"
        };

        /// <summary>
        /// One data-layer object per instance, shared by the verification and the report getters.
        /// </summary>
        private readonly CLS_Reports_DAL m_ReportsDAL = new CLS_Reports_DAL();

        public void VerifyDefaultProcedures()
        {
            try
            {
                // Procedures are verified in array order; the first failure ends the loop, leaves
                // the later procedures unverified, and is rethrown with the method name as prefix.
                foreach (string procedure in m_DefaultProcedures)
                    m_ReportsDAL.VerifyProcedure(procedure);
            }
            catch (Exception _Ex)
            {
                throw new Exception("VerifyDefaultProcedures: " + _Ex.Message);
            }
        }

        /// <summary>
        /// Returns the id of the module's report of that name, creating it with the query when missing.
        /// </summary>
        public int GetOrCreateReport(string reportName, string description, string query)
        {
            try
            {
                var _reportBAL = new CLS_ReportBAL();
                int _id = _reportBAL.GetId(reportName);
                // If GetId returns more than zero, the report exists and its id is returned
                // untouched, so a changed query never reaches an existing report; for zero or
                // less, for example 0, the id from CreateReport is returned instead.
                return _id > 0 ? _id : _reportBAL.CreateReport(reportName, description, ProgramCode, query);
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetOrCreateReport: " + _Ex.Message);
            }
        }

        public int getCreateReportContaNETAuditoriaVsAuditaNET()
        {
            // GetProcedureQuery runs before GetOrCreateReport is entered, so the query is fetched
            // even when the report already exists, and its errors are not wrapped by
            // GetOrCreateReport.
            return GetOrCreateReport("ContaNET_AuditoriaVsAuditaNET", "Auditoría ContaNET vs AuditaNET", m_ReportsDAL.GetProcedureQuery("SP_ContaNET_Auditoria_VsAuditaNET", true));
        }

        public int getCreateReportContaNETAuditoriaContaNETVsAuditaNET_N_ContaNET()
        {
            return GetOrCreateReport("ContaNET_AuditoriaContaNETVsAuditaNET_N", "Pólizas de ContaNET sin factura en AuditaNET", m_ReportsDAL.GetProcedureQuery("SP_ContaNET_Auditoria_ContaNETVsAuditaNET_N", true));
        }

        public int getCreateReportContabilidadElectronicaCatalogo_ContaNET()
        {
            // This is the only getter that passes false to GetProcedureQuery; the other four pass
            // true.
            return GetOrCreateReport("ContaNET_Catalogo", "Catálogo de cuentas", m_ReportsDAL.GetProcedureQuery("sp_ContaNET_ContabilidadElectronicaCatalogo", false));
        }

        public int getCreateReportContabilidadElectronicaBalanza_ContaNET()
        {
            return GetOrCreateReport("ContaNET_Balanza", "Balanza de comprobación", m_ReportsDAL.GetProcedureQuery("sp_ContaNET_ContabilidadElectronicaBalanza", true));
        }

        public int getCreateReportContabilidadElectronicaPolizas_ContaNET()
        {
            return GetOrCreateReport("ContaNET_Polizas", "Libro de pólizas", m_ReportsDAL.GetProcedureQuery("sp_ContaNET_ContabilidadElectronicaPolizas", true));
        }
    }
}
