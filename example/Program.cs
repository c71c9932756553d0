// The host's part, played against the stand-ins: it loads the module, verifies its structure and
// default records, and prints the menu and ribbon that the verification built.
using System;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.Estuder.EntityObjects;
using LORVAVEX.MINETRA.Satelites.ContaNET.Core.BusinessLayer;
using LORVAVEX.PROCNASA.GLOBAL;

/// <summary>
/// Sets the global connection strings, login user and client configuration first, then calls the
/// module in a fixed order: its description, its default book list, the structure verification with
/// progress echoed, the default records, and finally the menu tree and the ribbon groups, sorted by
/// Position.
/// </summary>
class Program
{
    static void Main()
    {
        CONFIG.SystemConnectionString = "Server=localhost;Database=ContaNET;Integrated Security=true";
        CONFIG.EstuderConnectionString = "Server=localhost;Database=Estuder;Integrated Security=true";
        gUsuario.Login = "ADMIN";
        new CLS_ClientConfiguration().Save(new CLS_EstuderConfigurationInfo { ImageName = "minetra.jpg", Theme = "Basic" });

        var module = new CLS_ContaNET();
        Console.WriteLine("{0}: {1} (icono {2}x{3})", module.GetAssemblyName(), module.GetAssemblyDescription(), module.GetAssemblyIcon().Width, module.GetAssemblyIcon().Height);
        Console.WriteLine("Libros: " + string.Join(", ", module.GetDefaultBookStruct().Select(b => b.Book.Name)));

        // Subscribed before the verification so that each progress message gets printed; the
        // handler ignores its arguments and reads the first row of ProgressTable.
        module.OnStatusMessageChange += (sender, e) => Console.WriteLine("  " + module.ProgressTable.Rows[0]["Message"]);
        Console.WriteLine("Libros verificados: " + module.ExecuteAssemblyBookStructure());
        module.InsertaRegistrosDefault();

        Console.WriteLine("Menú:");
        PrintMenu(0, "  ");
        Console.WriteLine("Ribbon:");
        foreach (CLS_RibbonGroupInfo group in CLS_RibbonConfiguration.Groups.OrderBy(g => g.Position))
            Console.WriteLine("  {0}: {1}", group.Caption, string.Join(", ", group.Items.Select(i => i.Caption)));
    }

    /// <summary>
    /// Depth-first walk: each option is printed, then its children are printed two spaces deeper,
    /// starting from parent 0.
    /// </summary>
    static void PrintMenu(int parentId, string indent)
    {
        foreach (CLS_MenuInfo option in new CLS_MENU().FindBy(new CLS_MenuInfo { ParentId = parentId, ProgramCode = "ContaNET" }))
        {
            // An empty Type prints no target; otherwise a positive TargetId wins, so TargetId 12
            // prints " -> 12", and only a TargetId of zero or less prints Target and Arguments.
            string target = string.IsNullOrEmpty(option.Type) ? "" : option.TargetId > 0 ? " -> " + option.TargetId : " -> " + option.Target + " " + option.Arguments;
            Console.WriteLine("{0}{1} {2} [{3}]{4}", indent, option.Code, option.Caption, option.Type, target);
            PrintMenu(option.Id, indent + "  ");
        }
    }
}
