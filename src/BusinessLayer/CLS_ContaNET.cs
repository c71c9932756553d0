/*
 * Keeps this accounting module's database structure, default records, reports, menus and ribbon in
 * step with the code, and tells the host its name, description and icon.
 * ExecuteAssemblyBookStructure drives the run: it starts the shared connections, publishes them
 * through SqlHelper.CHKConnections, calls the inherited structure verification, then runs the
 * remaining steps in a fixed order and commits once at the end. GetDefaultBookStruct supplies the
 * list of table structures, with InvertXML structures appended only when their book name is not
 * already present. An exception in any step lands in a catch that rolls back when connections were
 * published and rethrows with a method-name prefix. Progress text for each step goes through
 * SetStatusMessage into the inherited ProgressTable and to OnStatusMessageChange subscribers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Xml.Schema;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using LORVAVEX.MINETRA.Satelites.Cryptography;
using LORVAVEX.MINETRA.Satelites.Cryptography.BusinessLayer;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using LORVAVEX.PROCNASA.Clases;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.ControlDeArchivos;
using System.Reflection;
using System.IO;
using System.Drawing.Imaging;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer.Interfaces.LORVAVEX_PELRETIA;
using LORVAVEX.INVERTCore.EntityObjects.DefaultBooks.CFDI40;
using LORVAVEX.INVERTCore.BusinessLayer.DefaultBooks.CFDI40;
using LORVAVEX.MINETRA.Satelites.Facturak;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer.EstadosDeCuenta;


namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Public class CLS_ContaNET corresponde a la clase heredada de CLS_AssemblyStructure, 
    /// la cual, su función es mantener actualizado de forma automática tanto 
    /// la estructura de la base de datos del sistema, como de otros aspectos que requiere 
    /// la funcionalidad del sistema como: verificar asignación de funciones en el ribbon,
    /// verificar registros default, verificar procedimientos almacenados, e inclusive aplicar 
    /// correcciones de última instancia para el correcto funcionamiento del sistema.
    /// </summary>
    public class CLS_ContaNET : CLS_AssemblyStructure
    {
        /// <summary>
        /// Every menu, ribbon, account-system and book-structure call below receives this value as
        /// its program code or owner name, so all of those records key on this one string.
        /// </summary>
        private const string m_AssemblyName = "ContaNET";
        /// <summary>
        /// Returned unchanged by GetAssemblyDescription.
        /// </summary>
        private const string m_AssemblyDescription = "Módulo Contabilidad Electrónica.";
        /// <summary>
        /// Target of the single "EXE" menu option built in VerifyContaNetMenu. Every other
        /// launchable option points at DefaultWinFormsDLL instead.
        /// </summary>
        private const string m_DefaultContaNetExe = "ContaNET.exe";
        /// <summary>
        /// Evaluated once per instance while the constructor runs. Assembly.GetCallingAssembly
        /// therefore names the assembly that invoked the constructor, plus ".dll". This becomes the
        /// target of every "DLL" menu option and is also passed to MenuOptionFixes.
        /// </summary>
        private string DefaultWinFormsDLL = string.Concat(Assembly.GetCallingAssembly().GetName().Name, ".dll");

        public string ApplicationPath = "";

        /// <summary>
        /// Raised by SetStatusMessage with the step text as the argument, so a host window can show
        /// progress without reading ProgressTable.
        /// </summary>
        public event EventHandler<string> OnStatusMessageChange;

        /// <summary>
        /// Runs every verification step inside one set of connections and commits only after all of
        /// them succeed. On success it returns whatever the base verification returned. When the
        /// connection check fails it does nothing and returns 0.
        /// </summary>
        public override int ExecuteAssemblyBookStructure()
        {
            // Created before the try so the catch block can still roll back through it. It owns
            // the connections and transaction for the whole run.
            CLS_CHKConnections CHKConnections = new CLS_CHKConnections();

            try
            {


                // Must come first: every later step, including the base call, runs while these
                // connections are open, up to the single CloseWithCommit.
                CHKConnections.StartConnectionsAndTransactions();

                // Reflection check over the checker's public properties. The block runs only if at
                // least one property is non-null after start-up. Example: if every property is
                // still null, All(...) yields true, the negation is false, no step runs, and the
                // method falls through to return 0 without commit or rollback.
                if (!CHKConnections.GetType().GetProperties().All(p => p.GetValue(CHKConnections) == null))
                {

                    int returnVal = 0;

                    // Published before the base call and the helpers, so code reaching the
                    // connections through SqlHelper during this run gets this instance. The catch
                    // block also tests this property before rolling back.
                    SqlHelper.CHKConnections = CHKConnections;

                    // The inherited structure verification runs before anything else. Its result
                    // is kept as the method's success value, and the later steps work on the
                    // structure it leaves.
                    returnVal = base.ExecuteAssemblyBookStructure();

                    // Each step announces itself before running. If an exception ends the run, the
                    // last message shown tells which step was in progress.
                    SetStatusMessage("Verificando procedimientos almacenados...");
                    verifyDefaultStoredProcedures();

                    SetStatusMessage("Verificando reportes default...");
                    // Report definitions are created here, before VerifyContaNetMenu resolves
                    // report ids by name for its REPORTE options.
                    verifyDefaultReport();

                    SetStatusMessage("Verificando subconjuntos...");
                    VerifyDefaultSubset();

                    SetStatusMessage("Descargando catálogos de CFDI...");
                    // A new master object per run. A failed download is not handled here: it goes
                    // to the catch below and rolls back everything done so far in this run.
                    CLS_CFDIMaster cfdiMaster = new CLS_CFDIMaster();
                    cfdiMaster.DescargaCatalogosCfdi33();

                    SetStatusMessage("Aplicando correcciones...");


                    // Menu-option fixes receive the same DLL name and program code that
                    // VerifyContaNetMenu later uses for its options, and they run before that
                    // method.
                    CLS_Fixes_BAL _fixContaNET = new CLS_Fixes_BAL();
                    _fixContaNET.MenuOptionFixes(DefaultWinFormsDLL, m_AssemblyName);
           
                    // Column-length fixes run after the menu fixes and before the certificate,
                    // policy and mail steps.
                    _fixContaNET.FixColumnsLength();

                    SetStatusMessage("Verificando tabla de certificados...");
                    // Creates the certificate book when it is missing, or checks its fields when
                    // it exists. The alter call that follows runs on a separate, newly created
                    // instance.
                    VerifyCertificateTable();
                    SetStatusMessage("Actualizando tabla de certificados...");
                    new CLS_CertificadoBAL().AlterTableCertificateTable();

                    SetStatusMessage("Actualizando tabla de pólizas...");
                    // Alters the policy table after the base structure verification has already
                    // run.
                    new CLS_PolizasSAT_BAL().AlterPolizas();

                    SetStatusMessage("Verificando plantillas de correo...");
                    // Mail template verification has no dependency on the account-system steps
                    // that follow.
                    new CLS_ContabilidadElectronicaBAL().VerifyMailTemplate();


                    SetStatusMessage("Verificando registros default (INVERT)...");
                    // One instance serves all default-record, account-system and cash-flow steps
                    // below. It is written fully qualified, naming the InvertXML namespace
                    // explicitly.
                    var _invertxmlbook = new LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.CLS_CHK_InfoSAT_BAL();
                    _invertxmlbook.InsertaRegistrosDefault();

                    SetStatusMessage("Verificando sistema contable ERP Balanza...");
                    // The same three calls repeat for each of the three account-system codes:
                    // default records, then the system itself (code, name, description), then its
                    // basic reports. The reports looked up later in VerifyContaNetMenu are named
                    // with these same codes as prefixes, and the same codes are passed there to
                    // the account and department classes. A rename must therefore touch every
                    // occurrence.
                    _invertxmlbook.AccountSystemRegistrosDefault("InfoSAT_ERP");
                    _invertxmlbook.CreateAccountSystem("InfoSAT_ERP", "InfoSAT_ERP", "Sistema contable InfoSAT ERP");
                    CLS_BasicReports_BAL.CreateAccountSystemBasicReports("InfoSAT_ERP");

                    SetStatusMessage("Verificando sistema contable Pólizas XML...");
                    _invertxmlbook.AccountSystemRegistrosDefault("InfoSAT_XML");
                    _invertxmlbook.CreateAccountSystem("InfoSAT_XML", "InfoSAT_XML", "Sistema contable InfoSAT XML");
                    CLS_BasicReports_BAL.CreateAccountSystemBasicReports("InfoSAT_XML");

                    SetStatusMessage("Verificando sistema contable ERP Pólizas...");
                    _invertxmlbook.AccountSystemRegistrosDefault("InfoSAT_ERPpolizas");
                    _invertxmlbook.CreateAccountSystem("InfoSAT_ERPpolizas", "InfoSAT_ERPpolizas", "Sistema contable InfoSAT ERP pólizas");
                    CLS_BasicReports_BAL.CreateAccountSystemBasicReports("InfoSAT_ERPpolizas");

                    SetStatusMessage("Verificando procedimiento almacenado de Cuentas Flujo...");
                    // Runs only after all three account systems have been created.
                    _invertxmlbook.CreateCuentaFlujoProcedure();

                    SetStatusMessage("Verificando comparador de sistemas contables...");
                    // Static call. It runs after all three account systems and their basic reports
                    // have been created.
                    CLS_SistemaContable_BAL.Comparador_XML_ERPPolizas_report();

                    // Updates the theme and background image before the menus. Its boolean result
                    // is not read here; it returns true on every path that does not throw.
                    InstallBackgroundImage();
                    // Menus come before the ribbon because the ribbon step passes menu captions as
                    // item names, the same texts this method gives its options.
                    VerifyContaNetMenu();                   // Verifica menués.
                    VerifyContaNETRibbon(); //Verifica y coloca los items en el RIBBON
                    // The single commit for the whole run. If any step above throws, this line is
                    // never reached and the catch rolls back instead.
                    CHKConnections.CloseWithCommit();

                    // Set after the commit, so a subscriber sees this text only once the work is
                    // already committed.
                    SetStatusMessage("Finalizando verificación...");
                    return returnVal;
                }
            }
            catch (Exception e)
            {
                // The rollback is guarded by SqlHelper.CHKConnections. An exception raised before
                // the connections are published can reach here while that property is still null,
                // and then no rollback is attempted.
                if (SqlHelper.CHKConnections != null) CHKConnections.CloseWithRollBack();
                // Only the text survives: the new Exception carries no inner exception. Callers
                // see "CLS_CheckContaNET.ExecuteAssemblyBookStructure: " followed by the original
                // message.
                string exceptionMessage = string.Format("CLS_CheckContaNET.ExecuteAssemblyBookStructure: {0}", e.Message);
                Console.WriteLine(exceptionMessage);
                throw new Exception(exceptionMessage);
            }

            // Reached only when the connection check found every property null. No step has run
            // and the connections are neither committed nor rolled back.
            return 0;
        }

        public override string GetAssemblyDescription()
        {
            return m_AssemblyDescription;
        }

        public override Image GetAssemblyIcon()
        {
            // Icon is read from the assembly's embedded resources.
            return Properties.Resources.CN_02;
        }

        public override string GetAssemblyName()
        {
            return m_AssemblyName;
        }

        public override string GetAssemblyUrl()
        {
            // No URL is reported for this module; callers get an empty string.
            return "";
        }

        /// <summary>
        /// Builds the list of table structures for this module. Each business class is asked in
        /// turn for its structure, with the module name as owner, and entries stay in the order
        /// added. InvertXML structures are appended last, minus name duplicates. Any failure
        /// discards the partial list and rethrows with a method-name prefix.
        /// </summary>
        public override List<CLS_BookStructure> GetDefaultBookStruct()
        {
            List<CLS_BookStructure> bookStruct = new List<CLS_BookStructure>();

            try
            {
                // Some entries pass m_AssemblyName and others GetAssemblyName(). In this class
                // both give the same constant, but a subclass overriding GetAssemblyName would
                // change only the second group.
                var _CatalogoSAT_BAL = new CLS_CatalogoSAT_BAL();
                bookStruct.Add(_CatalogoSAT_BAL.GetBookStructure(m_AssemblyName));

                var _BalanzaSAT_BAL = new CLS_BalanzaSAT_BAL();
                bookStruct.Add(_BalanzaSAT_BAL.GetBookStructure(m_AssemblyName));

                var PolizasSAT_BAL = new CLS_PolizasSAT_BAL();
                bookStruct.Add(PolizasSAT_BAL.GetBookStructure(m_AssemblyName));

                var CFG_BAL = new CLS_GeneralConfigBAL();
                bookStruct.Add(CFG_BAL.GetBookStructure(m_AssemblyName));

                var CodAgrupadorCuentasSAT_BAL = new CLS_CodAgrupadorCuentasSAT_BAL();
                bookStruct.Add(CodAgrupadorCuentasSAT_BAL.GetBookStructure(m_AssemblyName));

                var TipoPolizaSAT_BAL = new CLS_TipoPolizaSAT_BAL();
                bookStruct.Add(TipoPolizaSAT_BAL.GetBookStructure(m_AssemblyName));

                var _Moneda_BAL = new CLS_Moneda_BAL();
                bookStruct.Add(_Moneda_BAL.GetBookStructure(m_AssemblyName));

                var _MetodoPago_BAL = new CLS_MetodoPago_BAL();
                bookStruct.Add(_MetodoPago_BAL.GetBookStructure(m_AssemblyName));

                // The certificate structure comes from the Facturak namespace's class through its
                // own method name, not GetBookStructure.
                var CertificadoBAL = new LORVAVEX.MINETRA.Satelites.Facturak.CLS_CertificadoBAL();
                bookStruct.Add(CertificadoBAL.GetCertificateBookStructure(m_AssemblyName));

                var _bitacoraGeneracionBAL = new CLS_BitacoraGeneracionBAL();
                bookStruct.Add(_bitacoraGeneracionBAL.GetBookStructure(m_AssemblyName));

                var _auxiliarDeFoliosBAL = new CLS_AuxiliarDeFoliosBAL();
                bookStruct.Add(_auxiliarDeFoliosBAL.GetBookStructure(m_AssemblyName));

                var _auxiliarDeCuentasBAL = new CLS_AuxiliarDeCuentasBAL();
                bookStruct.Add(_auxiliarDeCuentasBAL.GetBookStructure(m_AssemblyName));

                var _companiaBAL = new CLS_CompaniaBAL();
                // Company information also uses a differently named method,
                // GetCompanyInfoBookStructure.
                bookStruct.Add(_companiaBAL.GetCompanyInfoBookStructure(m_AssemblyName));

                var _ContaNETConfiguration_BAL = new CLS_GeneralConfigLORVAVEX_PELRETIA_BAL();
                bookStruct.Add(_ContaNETConfiguration_BAL.GetBookStructure(this.GetAssemblyName()));

                var _EstadoDeCuenta_BAL = new CLS_EstadoCuenta_BAL();
                bookStruct.Add(_EstadoDeCuenta_BAL.GetBookStructure(this.GetAssemblyName()));

                var _MovEstadosCuentaERP_BAL = new CLS_MovimientosEstadosCuentaERP_BAL();
                bookStruct.Add(_MovEstadosCuentaERP_BAL.GetBookStructure(this.GetAssemblyName()));

                var _PapelDeTrabajoERP_BAL = new CLS_PapelTrabajoERP_BAL();
                bookStruct.Add(_PapelDeTrabajoERP_BAL.GetBookStructure(this.GetAssemblyName()));

                var _CuentasIngreso_BAL = new CLS_CuentasIngreso_BAL();
                bookStruct.Add(_CuentasIngreso_BAL.GetBookStructure(m_AssemblyName));

                CLS_UUIDsSinAsignar_BAL _uuids = new CLS_UUIDsSinAsignar_BAL();
                bookStruct.Add(_uuids.GetBookStructure(this.GetAssemblyName()));

                var _Cuentastransformadas = new CLS_ContanetAMR_Catalago_BAL();
                bookStruct.Add(_Cuentastransformadas.GetBookStructure(this.GetAssemblyName()));

                // The list built so far is passed in, so any InvertXML structure whose book name
                // already appears here is skipped. Structures added after this call would not take
                // part in that duplicate check.
                bookStruct.AddRange(GetInvertXmlBookStructure(bookStruct));

            }
            catch (Exception e)
            {
                string exceptionMessage = string.Format("CLS_CheckContaNET.GetDefaultBookStruct: {0}", e.Message);
                Console.WriteLine(exceptionMessage);
                throw new Exception(exceptionMessage);
            }

            return bookStruct;
        }

        /// <summary>
        /// Stored procedure verification is delegated entirely to the reports business class.
        /// </summary>
        private void verifyDefaultStoredProcedures()
        {
            var _SPBAL = new CLS_Reports_BAL();
            _SPBAL.VerifyDefaultProcedures();
        }

        /// <summary>
        /// Creates or fetches report definitions in four groups: the two audit comparisons, the
        /// electronic-accounting catalogue, trial balance and journal, the ERP working paper and
        /// bank reconciliation, and the policies-versus-SAT report.
        /// </summary>
        private void verifyDefaultReport()
        {
            var _Reports_BAL = new CLS_Reports_BAL();

            _Reports_BAL.getCreateReportContaNETAuditoriaVsAuditaNET();
            _Reports_BAL.getCreateReportContaNETAuditoriaContaNETVsAuditaNET_N_ContaNET();

            _Reports_BAL.getCreateReportContabilidadElectronicaCatalogo_ContaNET();
            _Reports_BAL.getCreateReportContabilidadElectronicaBalanza_ContaNET();
            _Reports_BAL.getCreateReportContabilidadElectronicaPolizas_ContaNET();

            var _PapelTrabajoERP_BAL = new CLS_PapelTrabajoERP_BAL();
            _PapelTrabajoERP_BAL.GetOrCreateReportPapelDeTrabajoERP();
            _PapelTrabajoERP_BAL.GetOrCreateReportConciliacionMovimientosBanco();

            var _SATBAL = new CLS_PolizasSAT_BAL();
            _SATBAL.GetOrCreateReportPolizasvsSAT();           
        }

        /// <summary>
        /// Creates or fetches the income-accounts subset. It runs after reports and before the CFDI
        /// download.
        /// </summary>
        private void VerifyDefaultSubset()
        {
            var _CuentasIngreso_BAL = new CLS_CuentasIngreso_BAL(); 
            _CuentasIngreso_BAL.GetOrCreateSubsetCuentasIngreso();
        }


        /// <summary>
        /// Construye o modifica la configuración del menu de la aplicación.
        /// </summary>
        private void VerifyContaNetMenu()
        {
            // First makes sure the account and department trees exist for all three account-system
            // codes. Then it builds the menu hierarchy top-down, passing each created item's
            // returned id as the parent of its children. Any failure is rethrown with a
            // method-name prefix.
            try
            {
                // Search criteria for root-level items (ParentId 0) belonging to this program
                // code.
                var _searchInfo = new CLS_MenuInfo();
                // Resolves report ids by name for the catalogue, trial balance and journal
                // options. Most other REPORTE options create a fully qualified CLS_ReportBAL for
                // each lookup.
                var _reportBAL = new CLS_ReportBAL();
                _searchInfo.ParentId = 0;
                _searchInfo.ProgramCode = m_AssemblyName;


                //---------------------->>>>>>  STRUCTUR 
                // 0501010001 => Menú Configuración
                // 0501010002 => Menú Inicializa Sistema
                // 0501010005 => Menú Configuración Básica
                //
                // 0501020014 => Menú Operación
                // 0501020016    Menú Mensual
                //
                // 0501030027 => Menú Reporte
                // 0501030048 =>      Menú Pólizas
                // 0501030038 =>      Menú Balanza Y auxiliares
                //
                // 0501040055 => Menú Procesos
                //<<<--------------------------------
                //---------------------->>>>>>   --CODE--
                var _cuentaContableBAL = new LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.CLS_CuentaContableBAL("InfoSAT_ERP");             
                // One account-class instance per account-system code, with the same codes used
                // when the systems were created in ExecuteAssemblyBookStructure.
                var _cuentaContableBAL_xml = new LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.CLS_CuentaContableBAL("InfoSAT_XML");
                var _cuentaContableBAL_erppolizas = new LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.CLS_CuentaContableBAL("InfoSAT_ERPpolizas");
                // Each tree id must be positive because it becomes the target of an "ARBOL"
                // option. A null result or an id of zero or less aborts the method before any menu
                // item is written.
                CLS_BookTreeStructCfgInfo _treeCuentaInfo = _cuentaContableBAL.GetOrCreateCuentaContableTreeConfig();

                if (_treeCuentaInfo == null || _treeCuentaInfo.Id <= 0) throw new Exception("No fue posible encontrar el árbol jerarquico para el control de cuentas para infoSAT_ERP.");
                // Same check for the XML account system's account tree.
                CLS_BookTreeStructCfgInfo _treeCuentaInfo_XML = _cuentaContableBAL_xml.GetOrCreateCuentaContableTreeConfig();

                if (_treeCuentaInfo_XML == null || _treeCuentaInfo_XML.Id <= 0) throw new Exception("No fue posible encontrar el árbol jerarquico para el control de cuentas para infoSAT_XML.");
                
                // Same check for the ERP-policies account system's account tree.
                CLS_BookTreeStructCfgInfo _treeCuentaInfo_ERP_pol = _cuentaContableBAL_erppolizas.GetOrCreateCuentaContableTreeConfig();
                if (_treeCuentaInfo_ERP_pol == null || _treeCuentaInfo_ERP_pol.Id <= 0) throw new Exception("No fue posible encontrar el árbol jerarquico para el control de cuentas para infoSAT_ERPpolizas.");

                //---------------------->>>>>>   --DEPTS--
                var _deptoContableBAL = new LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.CLS_DepartamentoBAL("InfoSAT_ERP");
                // Department trees, one per account-system code, validated the same way. All six
                // tree ids are checked before the first menu item is created.
                var _deptoContableBAL_xml = new LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.CLS_DepartamentoBAL("InfoSAT_XML");
                var _deptoContableBAL_erppolizas = new LORVAVEX.MINETRA.Satelites.InvertXML.Core.BusinessLayer.CLS_DepartamentoBAL("InfoSAT_ERPpolizas");
                CLS_BookTreeStructCfgInfo _treeInfo = _deptoContableBAL.GetOrCreateDeptoContableTreeConfig();
               
                if (_treeInfo == null || _treeInfo.Id <= 0) throw new Exception("No fue posible encontrar el árbol jerarquico para el control de cuentas para infoSAT_ERP.");
                CLS_BookTreeStructCfgInfo _treeInfo_xml = _deptoContableBAL_xml.GetOrCreateDeptoContableTreeConfig();

                if (_treeInfo_xml == null || _treeInfo_xml.Id <= 0) throw new Exception("No fue posible encontrar el árbol jerarquico para el control de cuentas para infoSAT_XML.");
                CLS_BookTreeStructCfgInfo _treeDeptInfo_ERP_pol = _deptoContableBAL_erppolizas.GetOrCreateDeptoContableTreeConfig();
                if (_treeDeptInfo_ERP_pol == null || _treeDeptInfo_ERP_pol.Id <= 0) throw new Exception("No fue posible encontrar el árbol jerarquico para el control de cuentas para infoSAT_ERPpolizas.");

                var _menuBAL = new CLS_MENU();
                // Existing root items for this program code are fetched with the search criteria
                // set above.
                var _menuList = _menuBAL.FindBy(_searchInfo);

                // MENÚ PRINCIPAL
                var _menuId0501000000 = _menuBAL.CreateMenuItem("0501000000", 0, m_AssemblyName, "", m_AssemblyName);
                //---------------------->>>>>>   ADMIN
                var CLSbook = new CLS_Book();
                // The root item created just above has parent 0 and is the parent of four
                // sections: configuration, operation, reports and processes. Menu item codes and
                // option codes are separate literal strings passed as-is.
                var _menuId0501010001 = _menuBAL.CreateMenuItem("0501010001", _menuId0501000000, "Configuración", "", m_AssemblyName);
                var _menuId0501010002 = _menuBAL.CreateMenuItem("0501010002", _menuId0501010001, "Inicializa Sistema", "", m_AssemblyName);

                // The "DLL" overload takes option code, parent id, caption, an empty string, the
                // type, the DLL name, an argument string, the icon as PNG bytes, another empty
                // string and the program code. The argument string is passed unchanged.
                var _menuId0501010002a = _menuBAL.CreateMenuOption("0502010003", _menuId0501010002, "Configuración General", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN06", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Properties_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501010002c = _menuBAL.CreateMenuOption("0502010004", _menuId0501010002, "Configuración General (INVERT)", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN22", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Properties_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                //---------------------->>>>>>   CAT
                var _menuId0501010005 = _menuBAL.CreateMenuItem("0501010005", _menuId0501010001, "Configuración Básica", "", m_AssemblyName);
                var _menuId0501010005AXml = _menuBAL.CreateMenuOption("0502010006", _menuId0501010005, "Configuración de Certificado", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CNCC", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Customization_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                // The "REPORTE" overload replaces the DLL name and argument string with a single
                // report id, looked up by report name.
                var _menuId0501010005AXC = _menuBAL.CreateMenuOption("0502030007", _menuId0501010005, "Catálogo de Cuentas", "", "REPORTE"
                    , _reportBAL.GetId("ContaNET_Catalogo")
                    , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Financial_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                // Each of the three account systems gets an accounts catalogue and a departments
                // catalogue as "ARBOL" options, using the tree ids validated above. Accounts use
                // the search icon and departments the new-document icon.
                var _menuId0501010005AXCERP = _menuBAL.CreateMenuOption("0502010008", _menuId0501010005, "ERP Balanza. Catálogo de Cuentas", "", "ARBOL",
                _treeCuentaInfo.Id, LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Documents_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501010005AXD_ERP = _menuBAL.CreateMenuOption("0502010009", _menuId0501010005, "ERP Balanza. Catálogo de Departamentos", "", "ARBOL",
                _treeInfo.Id, LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Documents_New, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501010005AXCERPpoliza = _menuBAL.CreateMenuOption("0502010010", _menuId0501010005, "ERP Pólizas. Catálogo de Cuentas", "", "ARBOL",
                _treeCuentaInfo_ERP_pol.Id, LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Documents_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501010005AXD_ERP_polizas = _menuBAL.CreateMenuOption("0502010011", _menuId0501010005, "ERP Pólizas. Catálogo de Departamentos", "", "ARBOL",
                _treeDeptInfo_ERP_pol.Id, LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Documents_New, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501010005AXCXML = _menuBAL.CreateMenuOption("0502010012", _menuId0501010005, "Pólizas XML. Catálogo de Cuentas", "", "ARBOL",
                _treeCuentaInfo_XML.Id, LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Documents_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501010005AXD_XML = _menuBAL.CreateMenuOption("0502010013", _menuId0501010005, "Pólizas XML. Catálogo de Departamentos", "", "ARBOL",
                _treeInfo_xml.Id, LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Documents_New, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                //---------------------->>>>>>   OPE
                var _menuId0501020014 = _menuBAL.CreateMenuItem("0501020014", _menuId0501000000, "Operación", "", m_AssemblyName);

                //---------------------->>>>>>   MENSUAL
                var _menuId0501020016 = _menuBAL.CreateMenuItem("0501020016", _menuId0501020014, "Mensual", "", m_AssemblyName);

                // Monthly operations. Apart from the TABLA and BOOK entries below, each option
                // launches the forms DLL with its own argument string.
                var _menuId0501020016AXA = _menuBAL.CreateMenuOption("0502030017", _menuId0501020016, "Auditoria ContaNET vs AuditaNET", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN08", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.pic_balance, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501020016AXCV = _menuBAL.CreateMenuOption("0502030018", _menuId0501020016, "Válidador Pólizas vs Balanza", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CNVA", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.CheckBox2_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501020016AXD = _menuBAL.CreateMenuOption("0502020019", _menuId0501020016, "Importar Layouts XLS (CT y BL)", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN18", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.SpreadSheet_Add, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501020016AXE = _menuBAL.CreateMenuOption("0502020020", _menuId0501020016, "Importar Layouts XLS (PL)", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN19", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.SpreadSheet_Add, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501020016AXBB = _menuBAL.CreateMenuOption("0502020021", _menuId0501020016, "Generar Archivos XML SAT", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN03", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.ExportToXML_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501020016AXC = _menuBAL.CreateMenuOption("0502020022", _menuId0501020016, "Auxiliar de Folios Zalbeno", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN05", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Drive_USB_Connected, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                // A "TABLA" option targets a book id, resolved by name through CLS_Book.GetId.
                var _menuId0501020016AXG = _menuBAL.CreateMenuOption("0502020023", _menuId0501020016, "Ver Catálogo de Cuentas", "", "TABLA"
                     , CLSbook.GetId("ContaNET_CatalogoSAT")
                    , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Documents_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                // A "BOOK" option also targets a book id resolved by name through the same
                // CLS_Book instance.
                var _menuId0501020016AXF1 = _menuBAL.CreateMenuOption("0502020024", _menuId0501020016, "Captura de Años", "", "BOOK", CLSbook.GetId("anios"), LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.SwitchTimeScalesTo_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501020016AXH = _menuBAL.CreateMenuOption("0502020025", _menuId0501020016, "Administrador de Importaciones (INVERT)", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN26", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Cabinet_2_Check, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501020016AXI = _menuBAL.CreateMenuOption("0502020026", _menuId0501020016, "Asignación de UUID a pólizas", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CNAU2", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.ViewMergedData_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                //---------------------->>>>>>   REPORTES

                var _menuId0501030027 = _menuBAL.CreateMenuItem("0501030027", _menuId0501000000, "Reportes", "", m_AssemblyName);

                // Top-level report options under the reports section. This option and the journal
                // book below resolve their ids through _reportBAL.
                var _menuId0501030027_1AXA = _menuBAL.CreateMenuOption("0502030028", _menuId0501030027, "Balanza de Comprobación", "", "REPORTE", _reportBAL.GetId("ContaNET_Balanza"), LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Column2_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501030027_1AXB = _menuBAL.CreateMenuOption("0502030029", _menuId0501030027, "Libro de Pólizas", "", "REPORTE", _reportBAL.GetId("ContaNET_Polizas"), LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.SubtotalsPivotTable_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501030027_1AXC = _menuBAL.CreateMenuOption("0502030030", _menuId0501030027, "Facturas no Contabilizadas.", "", "DLL", DefaultWinFormsDLL, "&USR &PASS CN21", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Database_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                // Balance sheet and income statement for each account system. Each report name is
                // the account-system code followed by "_cxc" and the report kind, e.g.
                // "InfoSAT_ERP" with "_cxcBalanceGeneral".
                var _menuId0501030027_1AXD = _menuBAL.CreateMenuOption("0502030031", _menuId0501030027, "ERP Balanza. Balance general", "", "REPORTE", new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERP_cxcBalanceGeneral")
                    , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Information_1, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501030027_1AXE = _menuBAL.CreateMenuOption("0502030032", _menuId0501030027, "ERP Balanza. Estado de resultados", "", "REPORTE", new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERP_cxcEstadoDeResultados")
                    , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_List_4, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);


                var _menuId0501030027_1AXED = _menuBAL.CreateMenuOption("0502030033", _menuId0501030027, "ERP Pólizas. Balance general", "", "REPORTE", new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERPpolizas_cxcBalanceGeneral")
                    , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Information_1, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501030027_1AXEXA = _menuBAL.CreateMenuOption("0502030034", _menuId0501030027, "ERP Pólizas. Estado de resultados", "", "REPORTE", new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERPpolizas_cxcEstadoDeResultados")
                    , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_List_4, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);



                var _menuId0501030027_1AXA_xml = _menuBAL.CreateMenuOption("0502030035", _menuId0501030027, "Pólizas XML. Balance general", "", "REPORTE", new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_XML_cxcBalanceGeneral"), LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Information_1, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1AXB_xml = _menuBAL.CreateMenuOption("0502030036", _menuId0501030027, "Pólizas XML. Estado de resultados", "", "REPORTE", new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_XML_cxcEstadoDeResultados"), LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_List_4, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                // The UUID comparison report is looked up by its own name rather than by an
                // account-system prefix.
                var _menuId0501030027_1AXC_xml = _menuBAL.CreateMenuOption("0502030037", _menuId0501030027, "Pólizas XML. Comparador UUIDs", "", "REPORTE", new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_COMPARADOR_XML_ERPPOLIZAS"), LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_List_4, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                // Sub-section under the reports section that holds trial balances and ledgers.
                var _menuId0501030027_1XA = _menuBAL.CreateMenuItem("0501030038", _menuId0501030027, "Balanza y auxiliares", "", m_AssemblyName);
                
                // Three options per account system (trial balance, monthly ledger, annual ledger),
                // all parented to the sub-section just created.
                var _menuId0501030027_1AXAERP = _menuBAL.CreateMenuOption("0502030039", _menuId0501030027_1XA, "ERP Balanza. Balanza de comprobación", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERP_cxcBalanzaDeComprobacion")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Sharing, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1AXBERP = _menuBAL.CreateMenuOption("0502030040", _menuId0501030027_1XA, "ERP Balanza. Auxiliar mensual", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERP_cxcAuxiliarDeCuentas")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Report_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1AXCERP = _menuBAL.CreateMenuOption("0502030041", _menuId0501030027_1XA, "ERP Balanza. Auxiliar anual", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERP_cxcAuxiliarDeCuentasAnual")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Report_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1AXAERPpolizas = _menuBAL.CreateMenuOption("0502030042", _menuId0501030027_1XA, "ERP Pólizas. Balanza de comprobación", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERPpolizas_cxcBalanzaDeComprobacion")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Sharing, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1BXAERPpolizas = _menuBAL.CreateMenuOption("0502030043", _menuId0501030027_1XA, "ERP Pólizas. Auxiliar mensual", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERPpolizas_cxcAuxiliarDeCuentas")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Report_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1CXAERPpolizas = _menuBAL.CreateMenuOption("0502030044", _menuId0501030027_1XA, "ERP Pólizas. Auxiliar anual", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERPpolizas_cxcAuxiliarDeCuentasAnual")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Report_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                var _menuId0501030027_1AXAxml = _menuBAL.CreateMenuOption("0502030045", _menuId0501030027_1XA, "Pólizas XML. Balanza de comprobación", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_XML_cxcBalanzaDeComprobacion")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.File_Sharing, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1BXAxml = _menuBAL.CreateMenuOption("0502030046", _menuId0501030027_1XA, "Pólizas XML. Auxiliar mensual", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_XML_cxcAuxiliarDeCuentas")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Report_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1CXA = _menuBAL.CreateMenuOption("0502030047", _menuId0501030027_1XA, "Pólizas XML. Auxiliar anual", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_XML_cxcAuxiliarDeCuentasAnual")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Report_Search, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);

                //---------------------->>>>>>   REPORTES
                var _menuId0501030048 = _menuBAL.CreateMenuItem("0501030048", _menuId0501030027, "Pólizas", "", m_AssemblyName);

                // Date-based journal reports in full and summary form for each account system,
                // parented to the "Pólizas" sub-section, which also sits under the reports
                // section.
                var _menuId0501030027_AXAERP = _menuBAL.CreateMenuOption("0502030049", _menuId0501030048, "ERP Balanza. Pólizas por fecha", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERP_cxcPolizasxFecha")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Table_2, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030048_1AXBERP = _menuBAL.CreateMenuOption("0502030050", _menuId0501030048, "ERP Balanza. Pólizas por fecha resumido", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERP_cxcPolizasXFechaResumen")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Table_2, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_AXAERPpolizas = _menuBAL.CreateMenuOption("0502030051", _menuId0501030048, "ERP Pólizas. Pólizas por fecha", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERPpolizas_cxcPolizasxFecha")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Table_2, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1AXBERPpolizas = _menuBAL.CreateMenuOption("0502030052", _menuId0501030048, "ERP Pólizas. Pólizas por fecha resumido", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_ERPpolizas_cxcPolizasXFechaResumen")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Table_2, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_AXAxml = _menuBAL.CreateMenuOption("0502030053", _menuId0501030048, "Pólizas XML. Pólizas por fecha", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_XML_cxcPolizasxFecha")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Table_2, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);
                var _menuId0501030027_1AXBxml = _menuBAL.CreateMenuOption("0502030054", _menuId0501030048, "Pólizas XML. Pólizas por fecha resumido", "", "REPORTE"
                , new LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL().GetId("InfoSAT_XML_cxcPolizasXFechaResumen")
                , LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Data_3_Table_2, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);


                //---------------------->>>>>>   PROCESOS
                var _menuId0501040055 = _menuBAL.CreateMenuItem("0501040055", _menuId0501000000, "Procesos", "", m_AssemblyName);
                // The only "EXE" option. Its target is the executable constant, followed by an
                // argument string.
                var _menuId0501040055AX = _menuBAL.CreateMenuOption("0502040056", _menuId0501040055, "Verificación de tablas.", "", "EXE", m_DefaultContaNetExe, "&USR &PASS CN00", LORVAVEX.PROCNASA.BusinessLayer.CLS_Image.ConvertImageToByteArray(Properties.Resources.Database_32x32, System.Drawing.Imaging.ImageFormat.Png), "", m_AssemblyName);


            }
            catch (Exception e)
            {
                // Same rethrow pattern as the other methods: the prefixed message survives, the
                // original exception does not.
                string exceptionMessage = string.Format("CLS_CheckContaNET.VerifyContaNetMenu: {0}", e.Message);
                Console.WriteLine(exceptionMessage);
                throw new Exception(exceptionMessage);
            }
        }


        /// <summary>
        /// Inserts default records in a fixed order: grouping codes, policy types, currencies,
        /// payment methods. The first failure stops the sequence and is rethrown with a method-name
        /// prefix.
        /// </summary>
        public void InsertaRegistrosDefault()
        {
            try
            {
                CLS_CodAgrupadorCuentasSAT_BAL _CodAgrupadorCuentasSAT_BAL = new CLS_CodAgrupadorCuentasSAT_BAL();
                _CodAgrupadorCuentasSAT_BAL.InsertaRegistrosDefault();

                CLS_TipoPolizaSAT_BAL _CLS_TipoPolizaSAT_BAL = new CLS_TipoPolizaSAT_BAL();
                _CLS_TipoPolizaSAT_BAL.InsertaRegistrosDefault();

                var _moneda = new CLS_Moneda_BAL();
                _moneda.InsertarRegistrosDefault();

                var _metodoPago = new CLS_MetodoPago_BAL();
                _metodoPago.InsertarRegistrosDefault();

            }
            catch (Exception e)
            {
                string exceptionMessage = string.Format("CLS_CheckContaNET.InsertaRegistrosDefault: {0}", e.Message);
                Console.WriteLine(exceptionMessage);
                throw new Exception(exceptionMessage);
            }
        }

        /// <summary>
        /// Decides whether the configured background image is replaced by the bundled one, and
        /// separately moves a blank or "Basic" theme to a fixed skin. _useAppImage true means the
        /// configured image stays. Example: with no saved configuration, nothing is changed and the
        /// method returns true.
        /// </summary>
        private bool InstallBackgroundImage()
        {
            string _bgImageName = "LORVAVEX_Background.png";
            // Built under Environment.CurrentDirectory, the process working directory, which need
            // not be the folder holding the executable.
            string _appImagePath = Path.Combine(Environment.CurrentDirectory, _bgImageName);

            CLS_ClientConfiguration _cliConfBAL = new CLS_ClientConfiguration();
            CLS_EstuderConfigurationInfo _info = _cliConfBAL.GetConfig();

            bool _useAppImage = true;
            // With no saved configuration, _useAppImage stays true, so the replacement block below
            // never touches the null _info.
            if (_info != null)
            {
                // A blank or missing image name counts as having no image, and the bundled one is
                // installed.
                if (string.IsNullOrWhiteSpace(_info.ImageName))
                {
                    _useAppImage = false;
                }
                else
                {
                    // An exact, case-sensitive match with the bundled name keeps the current
                    // image. Any other name goes to the list check below.
                    if (_info.ImageName != _bgImageName)
                    {
                        // The current image is dropped when its name, after trimming, contains
                        // one of these names, ignoring case.
                        string[] noDeseados = { "minetra.jpg", "FondoContanet1.png", "ContaNet-background.png" };
                        // Both sides are trimmed and upper-cased before Contains. A configured
                        // name with a folder prefix and different case, ending in the second list
                        // entry, therefore still matches and is replaced.
                        if (Array.Exists(noDeseados, x => _info.ImageName.Trim().ToUpper().Contains(x.Trim().ToUpper()))) _useAppImage = false;
                    }
                }

                // Actualiza la configuración a la skin PELRETIA
                if(string.IsNullOrWhiteSpace(_info.Theme) || _info.Theme.Equals("Basic"))
                {
                    // Saved immediately, independent of the image decision. The image block below
                    // may save the same object a second time.
                    _info.Theme = "Office 2019 White";
                    _cliConfBAL.Save(_info);
                }
            }

            if (!_useAppImage)
            {
                // The file is written only when absent, so an existing file at that path is never
                // overwritten, even if its content differs.
                if (!File.Exists(_appImagePath))
                {
                    byte[] imageBytes = CLS_Image.ConvertImageToByteArray(Properties.Resources.LORVAVEX_Background, System.Drawing.Imaging.ImageFormat.Png);
                    CLS_FileAccess.WriteFile(_appImagePath, imageBytes);
                }

                // Checked again so the configuration is switched only when the file is present
                // after the write attempt.
                if (File.Exists(_appImagePath))
                {
                    // The configuration keeps both the image bytes and the file name, each taken
                    // from the same embedded resource.
                    _info.Image = CLS_Image.ConvertImageToByteArray(Properties.Resources.LORVAVEX_Background, System.Drawing.Imaging.ImageFormat.Png);
                    _info.ImageName = _bgImageName;
                    _cliConfBAL.Save(_info);
                }
            }

            return true;
        }

        /// <summary>
        /// Ensures the module's ribbon page and three groups exist, then trims each group to its
        /// listed items and removes empty groups. Items are named by menu caption, so they must
        /// match the captions created in VerifyContaNetMenu.
        /// </summary>
        private void VerifyContaNETRibbon()
        {
            try
            {
                CLS_RibbonConfiguration _ribbonCfgBAL = new CLS_RibbonConfiguration();
                // The page id returned here is the parent of every group added below.
                int _pageId = _ribbonCfgBAL.RibbonAddPage(m_AssemblyName, m_AssemblyName);
                int _groupId;
                List<string> _partialMenu;

                //>>> -------- Limpia el ribbon de elementos obsoletos.
                _ribbonCfgBAL.RibbonFixGroupProgramCode(_pageId, m_AssemblyName);
                // The obsolete-group clean for "Operación" runs before a group with that same
                // caption is added at position 2.
                _ribbonCfgBAL.RibbonCleanObsoleteGroup(_pageId, "Operación", m_AssemblyName);

                // The second argument is the group's position on the page: 0, 1 and 2 below.
                _groupId = _ribbonCfgBAL.RibbonAddGroup(_pageId, 0, "Importación", m_AssemblyName);
                _partialMenu = new List<string>();
                _partialMenu.Add("Importar Layouts XLS (CT y BL)");
                _partialMenu.Add("Importar Layouts XLS (PL)");
                _ribbonCfgBAL.RibbonAddItems(_groupId, _partialMenu, m_AssemblyName);
                // RibbonRemoveMissingItems receives the same list just added, so the list is the
                // complete wanted content of the group.
                _ribbonCfgBAL.RibbonRemoveMissingItems(_groupId, _partialMenu);

                _groupId = _ribbonCfgBAL.RibbonAddGroup(_pageId, 1, "Conciliación", m_AssemblyName);
                _partialMenu = new List<string>();
                _partialMenu.Add("Auditoria ContaNET vs AuditaNET");
                _ribbonCfgBAL.RibbonAddItems(_groupId, _partialMenu, m_AssemblyName);
                _ribbonCfgBAL.RibbonRemoveMissingItems(_groupId, _partialMenu);
                _groupId = _ribbonCfgBAL.RibbonAddGroup(_pageId, 2, "Operación", m_AssemblyName);
                _partialMenu = new List<string>();
                _partialMenu.Add("Catálogo de Cuentas");
                _partialMenu.Add("Balanza de Comprobación");
                _partialMenu.Add("Libro de Pólizas");
                _partialMenu.Add("Válidador Pólizas vs Balanza");
                _ribbonCfgBAL.RibbonAddItems(_groupId, _partialMenu, m_AssemblyName);
                _ribbonCfgBAL.RibbonRemoveMissingItems(_groupId, _partialMenu);

                // Remueve los grupos sin items o sin grupos de la página principal
                _ribbonCfgBAL.RibbonRemoveEmptyGroups(_pageId);
            }
            catch (Exception e)
            {
                // Only the message is carried over, without any method-name prefix.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Creates the certificate book if it does not exist; otherwise it only checks its fields.
        /// ExecuteAssemblyBookStructure follows this with AlterTableCertificateTable.
        /// </summary>
        private void VerifyCertificateTable()
        {
            CLS_CertificadoBAL _certificadoBAL = new CLS_CertificadoBAL();
            if (!_certificadoBAL.CheckIfBookExists())
            {
                _certificadoBAL.CreateBook();
            }
            else
            {
                _certificadoBAL.CheckFields();
            }
            
        }
        /// <summary>
        /// Returns the InvertXML module's default structures, minus any whose book name already
        /// appears in the given list, compared case-insensitively. A null list keeps them all.
        /// Example: an incoming book named "ABC" is dropped when the list already holds "abc".
        /// Duplicates inside the InvertXML list itself are not compared with each other.
        /// </summary>
        private List<CLS_BookStructure> GetInvertXmlBookStructure(List<CLS_BookStructure> BookStructList)
        {
            var _invertContaNetControl = new CLS_CHK_InfoSAT_BAL();

            List<CLS_BookStructure> _resultlist = _invertContaNetControl.GetDefaultBookStruct();
            List<CLS_BookStructure> _result = new List<CLS_BookStructure>();
            foreach (CLS_BookStructure ibook in _resultlist)
            {
                if (BookStructList == null || !BookStructList.Exists(x => x.Book.Name.Equals(ibook.Book.Name, StringComparison.OrdinalIgnoreCase)))
                    _result.Add(ibook);
            }

            return _result;
        }

        /// <summary>
        /// Writes the message into the first row's "Message" column of the inherited ProgressTable,
        /// then raises OnStatusMessageChange. Both steps sit in a try with an empty catch. If the
        /// table is null, has no rows or lacks that column, the exception is swallowed and the
        /// event is not raised, because the write comes first.
        /// </summary>
        public void SetStatusMessage(string message)
        {
            try
            {
                DataTable dt = this.ProgressTable;
                dt.Rows[0]["Message"] = message;
                // Subscribers receive the message as the event argument.
                OnStatusMessageChange?.Invoke(this, message);
            }
            catch
            {
                
            }
        }
    }
}
