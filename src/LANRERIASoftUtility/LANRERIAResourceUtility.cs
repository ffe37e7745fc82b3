using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace LANRERIASoftUtility
{
    /// <summary>
    /// Gives the strings and images of the application. The strings come from the string table
    /// LANRERIAStrings.txt shipped in the assembly: a line "[type]" opens the section of a string type,
    /// each line "key=text" below it gives a text. A key the table doesn't hold is returned as it is.
    /// </summary>
    public static class LANRERIAResourceUtility
    {
        #region Members

        private const string STRING_TABLE = "LANRERIAStrings.txt";

        private static Dictionary<string, string> m_StringTable;

        #endregion

        #region Methods

        /// <summary>
        /// Returns the text of a key of the given string type, or the key itself
        /// </summary>
        /// <param name="module">The module asking; the table is shared by every module</param>
        /// <param name="key">The key of the string</param>
        /// <param name="type">The string type, the section of the table</param>
        public static string GetStringValue(string module, string key, string type)
        {
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }
            string text;
            if (StringTable.TryGetValue(type + "|" + key, out text))
            {
                return text;
            }
            return key;
        }

        /// <summary>
        /// Returns a blank placeholder image, framed, of the size the image type names; no name gives no image
        /// </summary>
        public static Image GetImage(string name, LANRERIAImageEnum imageType)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            int size = imageType == LANRERIAImageEnum.LargeLabelIcon ? 32 : 16;
            Bitmap image = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(image))
            {
                graphics.Clear(Color.White);
                graphics.DrawRectangle(Pens.Gray, 0, 0, size - 1, size - 1);
            }
            return image;
        }

        private static Dictionary<string, string> StringTable
        {
            get
            {
                if (m_StringTable == null)
                {
                    m_StringTable = LoadStringTable();
                }
                return m_StringTable;
            }
        }

        private static Dictionary<string, string> LoadStringTable()
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            Stream stream = typeof(LANRERIAResourceUtility).Assembly.GetManifestResourceStream(STRING_TABLE);
            if (stream == null)
            {
                return table;
            }
            using (StreamReader reader = new StreamReader(stream))
            {
                string section = string.Empty;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                    {
                        section = line.Substring(1, line.Length - 2);
                        continue;
                    }
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                    {
                        table[section + "|" + line.Substring(0, separator)] = line.Substring(separator + 1);
                    }
                }
            }
            return table;
        }

        #endregion
    }
}
