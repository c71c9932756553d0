// Stand-in for the suite's PROCNASA base library: global settings, SQL escaping, image and file helpers.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace LORVAVEX.PROCNASA.GLOBAL
{
    public static class CONFIG
    {
        public static string SystemConnectionString { get; set; }
        public static string EstuderConnectionString { get; set; }
    }

    public static class gUsuario
    {
        public static string Login { get; set; }
    }
}

namespace LORVAVEX.PROCNASA
{
    public static class Funciones
    {
        /// <summary>Doubles each single quote, so the text can stand inside a quoted SQL literal.</summary>
        public static string sqlEscape(string text)
        {
            return text == null ? "" : text.Replace("'", "''");
        }
    }
}

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    public static class CLS_Image
    {
        public static byte[] ConvertImageToByteArray(Image image, ImageFormat format)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                return stream.ToArray();
            }
        }
    }

    public static class CLS_FileAccess
    {
        public static void WriteFile(string path, byte[] data)
        {
            File.WriteAllBytes(path, data);
        }
    }
}
