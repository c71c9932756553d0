// Stand-in for the host framework (Estuder), in memory: the module base class that the host loads,
// the menu, the ribbon and the client configuration. The real framework keeps them in its database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;

namespace LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects
{
    public class CLS_MenuInfo
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public int ParentId { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        /// <summary>Blank for a menu item; DLL, EXE, REPORTE, ARBOL, TABLA or BOOK for an option.</summary>
        public string Type { get; set; }
        public string Target { get; set; }
        public string Arguments { get; set; }
        public int TargetId { get; set; }
        public byte[] Image { get; set; }
        public string ProgramCode { get; set; }
    }

    public class CLS_EstuderConfigurationInfo
    {
        public string ImageName { get; set; }
        public string Theme { get; set; }
        public byte[] Image { get; set; }
    }

    public class CLS_RibbonGroupInfo
    {
        public int Id { get; set; }
        public int PageId { get; set; }
        public int Position { get; set; }
        public string Caption { get; set; }
        public string ProgramCode { get; set; }
        public List<CLS_MenuInfo> Items { get; set; }
    }
}

namespace LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer
{
    /// <summary>What the host asks of a module it loads.</summary>
    public abstract class CLS_AssemblyStructure
    {
        public DataTable ProgressTable { get; private set; }

        protected CLS_AssemblyStructure()
        {
            ProgressTable = new DataTable("Progress");
            ProgressTable.Columns.Add("Message", typeof(string));
            ProgressTable.Rows.Add("");
        }

        public abstract string GetAssemblyName();
        public abstract string GetAssemblyDescription();
        public abstract string GetAssemblyUrl();
        public abstract Image GetAssemblyIcon();
        public abstract List<CLS_BookStructure> GetDefaultBookStruct();

        /// <summary>Creates or updates each book of the module; returns how many.</summary>
        public virtual int ExecuteAssemblyBookStructure()
        {
            List<CLS_BookStructure> books = GetDefaultBookStruct();
            var bookBAL = new CLS_Book();
            foreach (CLS_BookStructure book in books) bookBAL.Register(book);
            return books.Count;
        }
    }

    /// <summary>The menu, keyed by option code: creating a code again updates it and keeps its id.</summary>
    public class CLS_MENU
    {
        public static readonly List<CLS_MenuInfo> Menu = new List<CLS_MenuInfo>();

        public List<CLS_MenuInfo> FindBy(CLS_MenuInfo search)
        {
            return Menu.Where(x => x.ParentId == search.ParentId && (string.IsNullOrEmpty(search.ProgramCode) || x.ProgramCode == search.ProgramCode)).ToList();
        }

        public int CreateMenuItem(string code, int parentId, string caption, string description, string programCode)
        {
            return Save(new CLS_MenuInfo { Code = code, ParentId = parentId, Caption = caption, Description = description, Type = "", ProgramCode = programCode });
        }

        public int CreateMenuOption(string code, int parentId, string caption, string description, string type, string target, string arguments, byte[] image, string toolTip, string programCode)
        {
            return Save(new CLS_MenuInfo { Code = code, ParentId = parentId, Caption = caption, Description = description, Type = type, Target = target, Arguments = arguments, Image = image, ProgramCode = programCode });
        }

        public int CreateMenuOption(string code, int parentId, string caption, string description, string type, int targetId, byte[] image, string toolTip, string programCode)
        {
            return Save(new CLS_MenuInfo { Code = code, ParentId = parentId, Caption = caption, Description = description, Type = type, TargetId = targetId, Image = image, ProgramCode = programCode });
        }

        private int Save(CLS_MenuInfo info)
        {
            int index = Menu.FindIndex(x => x.Code == info.Code);
            info.Id = index < 0 ? Menu.Count + 1 : Menu[index].Id;
            if (index < 0) Menu.Add(info); else Menu[index] = info;
            return info.Id;
        }
    }

    /// <summary>The ribbon: pages, and groups whose items are menu options found by caption.</summary>
    public class CLS_RibbonConfiguration
    {
        public static readonly Dictionary<string, int> Pages = new Dictionary<string, int>();
        public static readonly List<CLS_RibbonGroupInfo> Groups = new List<CLS_RibbonGroupInfo>();
        private static int m_LastGroupId;

        public int RibbonAddPage(string caption, string programCode)
        {
            if (!Pages.ContainsKey(caption)) Pages[caption] = Pages.Count + 1;
            return Pages[caption];
        }

        public void RibbonFixGroupProgramCode(int pageId, string programCode)
        {
            Groups.Where(g => g.PageId == pageId).ToList().ForEach(g => g.ProgramCode = programCode);
        }

        public void RibbonCleanObsoleteGroup(int pageId, string caption, string programCode)
        {
            Groups.RemoveAll(g => g.PageId == pageId && g.Caption == caption && g.ProgramCode == programCode);
        }

        public int RibbonAddGroup(int pageId, int position, string caption, string programCode)
        {
            CLS_RibbonGroupInfo group = Groups.Find(g => g.PageId == pageId && g.Caption == caption);
            if (group == null)
            {
                group = new CLS_RibbonGroupInfo { Id = ++m_LastGroupId, PageId = pageId, Caption = caption, Items = new List<CLS_MenuInfo>() };
                Groups.Add(group);
            }
            group.Position = position;
            group.ProgramCode = programCode;
            return group.Id;
        }

        public void RibbonAddItems(int groupId, List<string> captions, string programCode)
        {
            CLS_RibbonGroupInfo group = Groups.Single(g => g.Id == groupId);
            foreach (string caption in captions)
            {
                CLS_MenuInfo option = CLS_MENU.Menu.Find(x => x.Caption == caption && x.ProgramCode == programCode && !string.IsNullOrEmpty(x.Type));
                if (option == null) throw new Exception("No existe la opción de menú " + caption);
                if (!group.Items.Exists(x => x.Code == option.Code)) group.Items.Add(option);
            }
        }

        public void RibbonRemoveMissingItems(int groupId, List<string> captions)
        {
            Groups.Single(g => g.Id == groupId).Items.RemoveAll(x => !captions.Contains(x.Caption));
        }

        public void RibbonRemoveEmptyGroups(int pageId)
        {
            Groups.RemoveAll(g => g.PageId == pageId && g.Items.Count == 0);
        }

        internal static void Reiniciar()
        {
            Pages.Clear();
            Groups.Clear();
            m_LastGroupId = 0;
        }
    }

    /// <summary>The configuration of this client's screen: none until one is saved; each call hands a copy.</summary>
    public class CLS_ClientConfiguration
    {
        private static CLS_EstuderConfigurationInfo m_Config;

        public CLS_EstuderConfigurationInfo GetConfig()
        {
            return Copia(m_Config);
        }

        public void Save(CLS_EstuderConfigurationInfo info)
        {
            m_Config = Copia(info);
        }

        private static CLS_EstuderConfigurationInfo Copia(CLS_EstuderConfigurationInfo info)
        {
            return info == null ? null : new CLS_EstuderConfigurationInfo { ImageName = info.ImageName, Theme = info.Theme, Image = info.Image };
        }

        internal static void Reiniciar()
        {
            m_Config = null;
        }
    }
}
