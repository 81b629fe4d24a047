using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// The strings of one user-interface language, read by MainForm.GS(key) through dict. A language
    /// is one XML file in the Languages folder beside the program:
    /// &lt;language&gt;&lt;string key="..."&gt;text&lt;/string&gt;...&lt;/language&gt;.
    /// </summary>
    public class MultiLanguage
    {
        public Dictionary<string, string> dict;
        public string strLanguageFile;

        public MultiLanguage(string languageFile)
        {
            dict = new Dictionary<string, string>();
            strLanguageFile = languageFile;

            XmlDocument doc = new XmlDocument();
            doc.Load(languageFile);
            foreach (XmlElement element in doc.DocumentElement.SelectNodes("string"))
            {
                dict[element.GetAttribute("key")] = element.InnerText;
            }
        }

        /// <summary>
        /// The folder of the language files: Languages beside the program.
        /// </summary>
        public static string GetLanguagesFolder()
        {
            return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Languages");
        }

        /// <summary>
        /// The language files found, sorted by name; the file name without .xml names the language.
        /// </summary>
        public static string[] GetLanguageFiles()
        {
            string folder = GetLanguagesFolder();
            if (!Directory.Exists(folder)) return new string[0];
            string[] files = Directory.GetFiles(folder, "*.xml");
            System.Array.Sort(files);
            return files;
        }
    }
}
