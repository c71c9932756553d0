/*
 * Holds one income account: an Id, an account number and a description. FieldNames supplies a
 * column name for each, and Id maps to the column NUM_DOC rather than Id.
 */
using System;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer
{
    public class CLS_CuentasIngreso_Info
    {
        public class FieldNames
        {
            public const String Id = "NUM_DOC";
            public const String NumeroCuenta = "NumeroCuenta";
            public const String Descripcion = "Descripcion";
        }

        public Int32 Id { get; set; } // FieldNames.Id
        public String NumeroCuenta { get; set; } // FieldNames.NumeroCuenta
        public String Descripcion { get; set; } // FieldNames.Descripcion
    }
}
