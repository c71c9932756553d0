/*
 * Makes sure the mail template for sending the electronic-accounting files exists. It passes the
 * module's program code, the template name and two fixed texts to CLS_ContabilidadElectronicaDAL.
 */
using System;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    public class CLS_ContabilidadElectronicaBAL
    {
        public const string MailTemplateName = "ContaNET_ContabilidadElectronica";

        /// <summary>
        /// Creates the mail template that sends the electronic-accounting files, when the module lacks it.
        /// </summary>
        public void VerifyMailTemplate()
        {
            try
            {
                // The program code is CLS_Reports_BAL.ProgramCode, so the template is registered
                // under the same code as the module's reports.
                new CLS_ContabilidadElectronicaDAL().VerifyMailTemplate(CLS_Reports_BAL.ProgramCode, MailTemplateName,
                    "Contabilidad electrónica",
                    "Se adjuntan los archivos XML de contabilidad electrónica del periodo.");
            }
            catch (Exception _Ex)
            {
                throw new Exception("VerifyMailTemplate: " + _Ex.Message);
            }
        }
    }
}
