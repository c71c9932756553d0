/*
 * Declares the income-accounts book and creates the subset that exposes its columns. The book key
 * lives in CLS_CuentasIngreso_DAL and the column names live in CLS_CuentasIngreso_Info.FieldNames,
 * so both methods stay in step with the data layer; no state is kept between calls.
 */
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer
{
    /// <summary>
    /// Libro: cuentas de ingreso, con su subconjunto.
    /// </summary>
    public class CLS_CuentasIngreso_BAL
    {
        /// <summary>
        /// Name of the subset that GetOrCreateSubsetCuentasIngreso looks up or creates.
        /// </summary>
        public const string SubsetName = "ContaNET_SubconjuntoCuentasIngreso";

        public CLS_BookStructure GetBookStructure(string programCode)
        {
            try
            {
                var _book = new CLS_BookStructure(CLS_CuentasIngreso_DAL.BookName, "Cuentas de ingreso", programCode);
                _book.AddField(CLS_CuentasIngreso_Info.FieldNames.Id, "NUMERIC(18,0)");
                _book.AddField(CLS_CuentasIngreso_Info.FieldNames.NumeroCuenta, "NVARCHAR(100)");
                _book.AddField(CLS_CuentasIngreso_Info.FieldNames.Descripcion, "NVARCHAR(400)");
                return _book;
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetBookStructure: " + _Ex.Message);
            }
        }

        public int GetOrCreateSubsetCuentasIngreso()
        {
            try
            {
                var _cuentasIngresoDAL = new CLS_CuentasIngreso_DAL();
                // The subset lists exactly the three fields the book declares; a field added to
                // GetBookStructure is not passed here unless it is added to this list as well.
                return _cuentasIngresoDAL.MaestraDAL.GetOrCreateSubset(CLS_CuentasIngreso_DAL.BookName, SubsetName,
                    CLS_CuentasIngreso_Info.FieldNames.Id, CLS_CuentasIngreso_Info.FieldNames.NumeroCuenta, CLS_CuentasIngreso_Info.FieldNames.Descripcion);
            }
            catch (Exception _Ex)
            {
                throw new Exception("GetOrCreateSubsetCuentasIngreso: " + _Ex.Message);
            }
        }
    }
}
