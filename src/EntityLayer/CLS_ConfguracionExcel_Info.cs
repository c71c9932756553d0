/*
 * Reads and writes the Excel-import column configuration as XML in
 * Config\ConfigTemplateImportExcel.xml. LoadConfig creates the Config folder when needed and
 * deserializes the file if it exists, otherwise it returns an empty instance. SaveConfig
 * overwrites the file with the serialized object. Each configuration has an Id and a list of
 * column mappings whose fields are all strings. Both methods rethrow any failure as a plain
 * Exception that holds only the method name and the original message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace LORVAVEX.MINETRA.Satelites.ContaNET.Core.EntityLayer
{
    public class CLS_ConfguracionExcel_Info
    {
        /// <summary>
        /// The path is relative, so it resolves against the process's current working directory at
        /// call time.
        /// </summary>
        const string PathFileNameConfig = "Config\\ConfigTemplateImportExcel.xml";
        /// <summary>
        /// XmlSerializer writes public fields as well as properties, so this list becomes the
        /// Configuraciones element.
        /// </summary>
        public List<CLS_Configuraciones_Info> Configuraciones;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor, and creating the list here keeps a new
        /// empty configuration from having a null list.
        /// </summary>
        public CLS_ConfguracionExcel_Info()
        {
            this.Configuraciones = new List<CLS_Configuraciones_Info>();
        }

        public static CLS_ConfguracionExcel_Info LoadConfig()
        {
            try
            {
                if (!Directory.Exists("Config"))
                    Directory.CreateDirectory("Config");

                // A missing file is not an error; the caller gets an empty configuration that
                // SaveConfig can later write.
                if (File.Exists(PathFileNameConfig))
                {
                    var serializer = new XmlSerializer(typeof(CLS_ConfguracionExcel_Info));
                    using (var streamReader = new StreamReader(PathFileNameConfig))
                    {
                        return (CLS_ConfguracionExcel_Info)serializer.Deserialize(streamReader);
                    }
                }
                return new CLS_ConfguracionExcel_Info();
            }
            catch (Exception ex)
            {
                // The new exception does not keep the original one as its inner exception, so
                // callers see only its type-less message text.
                throw new Exception("LoadConfig: " + ex.Message);
            }
        }
        public static void SaveConfig(CLS_ConfguracionExcel_Info config)
        {
            try
            {
                if (!Directory.Exists("Config"))
                    Directory.CreateDirectory("Config");

                var serializer = new XmlSerializer(typeof(CLS_ConfguracionExcel_Info));
                // File.Create truncates an existing file, so each save fully replaces the previous
                // configuration.
                FileStream fileStream = File.Create(PathFileNameConfig);
                serializer.Serialize(fileStream, config);

                fileStream.Close();

            }
            catch (Exception ex)
            {
                throw new Exception("SaveConfig: " + ex.Message);
            }

        }


        public class CLS_Configuraciones_Info
        {

            public List<CLS_ColumnasExcel_Info> Columns;
            public CLS_Configuraciones_Info()
            {
                this.Columns = new List<CLS_ColumnasExcel_Info>();
            }
            public Int32 Id { get; set; }
        }

        public class CLS_ColumnasExcel_Info
        {
            /// <summary>
            /// Each constant equals the name of the property that follows, so a column can be
            /// addressed by name.
            /// </summary>
            public class FieldName
            {
                public const String Columna = "Columna";
                public const String Tipo = "Tipo";
                public const String Obligatorio = "Obligatorio";
                public const String ColumnaExcel = "ColumnaExcel";
                public const String ValorDefault = "ValorDefault";
            }
            public String Columna { get; set; } // FieldName.Columna
            public String Tipo { get; set; } // FieldName.Tipo
            public String Obligatorio { get; set; } // FieldName.Obligatorio
            public String ColumnaExcel { get; set; } // FieldName.ColumnaExcel
            public String ValorDefault { get; set; } // FieldName.ValorDefault
        }
    }
}
