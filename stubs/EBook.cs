// Stand-in for the host framework's book engine (eBOOK / eBook), in memory: the books that the
// module registers, their header tables, subsets, tree configurations and reports. The real
// framework keeps them in the suite's database.
using System;
using System.Collections.Generic;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects
{
    public class CLS_BookInfo
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string ProgramCode { get; set; }
    }

    public class CLS_FieldInfo
    {
        public string Name { get; set; }
        public string DataType { get; set; }
    }

    /// <summary>A book as a module declares it: its name and its fields.</summary>
    public class CLS_BookStructure
    {
        public CLS_BookInfo Book { get; set; }
        public List<CLS_FieldInfo> Fields { get; set; }

        public CLS_BookStructure(string name, string description, string programCode)
        {
            Book = new CLS_BookInfo { Name = name, Description = description, ProgramCode = programCode };
            Fields = new List<CLS_FieldInfo>();
        }

        public void AddField(string name, string dataType)
        {
            Fields.Add(new CLS_FieldInfo { Name = name, DataType = dataType });
        }
    }

    public class CLS_BookTreeStructCfgInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer
{
    /// <summary>The registered books; a book's header table is named as the book.</summary>
    public class CLS_Book
    {
        internal static readonly List<CLS_BookStructure> Registrados = new List<CLS_BookStructure>();
        internal static readonly Dictionary<string, int> Arboles = new Dictionary<string, int>();

        /// <summary>Registers the book, or replaces the structure of one already registered; returns its id.</summary>
        public int Register(CLS_BookStructure book)
        {
            int index = Registrados.FindIndex(x => x.Book.Name.Equals(book.Book.Name, StringComparison.OrdinalIgnoreCase));
            if (index < 0) Registrados.Add(book); else Registrados[index] = book;
            return GetId(book.Book.Name);
        }

        public int GetId(string bookName)
        {
            return Registrados.FindIndex(x => x.Book.Name.Equals(bookName, StringComparison.OrdinalIgnoreCase)) + 1;
        }

        public CLS_BookStructure GetStructure(string bookName)
        {
            int id = GetId(bookName);
            return id > 0 ? Registrados[id - 1] : null;
        }

        /// <summary>Gets or creates a tree configuration by name; its id is above 0.</summary>
        public CLS_BookTreeStructCfgInfo GetOrCreateTreeConfig(string name)
        {
            if (!Arboles.ContainsKey(name)) Arboles[name] = Arboles.Count + 1;
            return new CLS_BookTreeStructCfgInfo { Id = Arboles[name], Name = name };
        }
    }
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer
{
    using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;

    public class CLS_MAESTRA
    {
        internal static readonly Dictionary<string, string[]> Subconjuntos = new Dictionary<string, string[]>();

        /// <summary>The header table of a registered book; empty when the book is not registered.</summary>
        public string GetHeaderTableName(string bookName)
        {
            CLS_BookStructure book = new CLS_Book().GetStructure(bookName);
            return book == null ? string.Empty : book.Book.Name;
        }

        /// <summary>Gets or creates a subset of a registered book over the given fields; returns its id.</summary>
        public int GetOrCreateSubset(string bookName, string subsetName, params string[] fields)
        {
            CLS_BookStructure book = new CLS_Book().GetStructure(bookName);
            if (book == null) throw new Exception("No existe el libro " + bookName);
            string missing = fields.FirstOrDefault(f => !book.Fields.Exists(x => x.Name == f));
            if (missing != null) throw new Exception("El libro " + bookName + " no tiene el campo " + missing);
            if (!Subconjuntos.ContainsKey(subsetName)) Subconjuntos[subsetName] = fields;
            return Subconjuntos.Keys.ToList().IndexOf(subsetName) + 1;
        }
    }
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    public class CLS_ReportInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ProgramCode { get; set; }
        public string Query { get; set; }
    }

    public class CLS_ReportBAL
    {
        public static readonly List<CLS_ReportInfo> Reportes = new List<CLS_ReportInfo>();

        /// <summary>The id of the report with that name, 0 when there is none.</summary>
        public int GetId(string reportName)
        {
            CLS_ReportInfo report = Reportes.Find(x => x.Name == reportName);
            return report == null ? 0 : report.Id;
        }

        /// <summary>Creates a report that runs the query; a blank query is refused.</summary>
        public int CreateReport(string name, string description, string programCode, string query)
        {
            if (string.IsNullOrWhiteSpace(query)) throw new Exception("El reporte " + name + " no tiene consulta.");
            var report = new CLS_ReportInfo { Id = Reportes.Count + 1, Name = name, Description = description, ProgramCode = programCode, Query = query };
            Reportes.Add(report);
            return report.Id;
        }
    }
}
