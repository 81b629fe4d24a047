using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace Reestr
{
  /// <summary>
  /// Reads and writes INI files, either through the Windows profile API or by scanning the file
  /// line by line.
  /// </summary>
  public class IniFileWorker
  {
    public string path;


   
    //Записываем в ini
    [DllImport("kernel32")]
    static extern long WritePrivateProfileString(string section,
      string key, string val, string filePath);


    //Читаем из ini
    [DllImport("kernel32")]
    static extern int GetPrivateProfileString(string section,
             string key, string def, System.Text.StringBuilder retVal,
        int size, string filePath);


    //Запись
    public void IniWriteValue(string Section, string Key, string Value)
    {
      WritePrivateProfileString(Section, Key, Value, this.path);


    }


    //Чтение
    public string IniReadValue(string Section, string Key)
    {
      // Values longer than 254 characters come back cut short, since the buffer also holds the
      // terminating null.
      StringBuilder temp = new StringBuilder(255);

      // A missing key or section gives an empty string.
      GetPrivateProfileString(Section, Key, "", temp, 255, this.path);

      return temp.ToString();

    }



      string filename;

        //конструктор
        public IniFileWorker(string filename)
        {
            // The file need not exist yet: the first write creates it, and until then reads find
            // nothing.
        this.path = filename;

            this.filename = filename;
        }

        //возвращает имя раздела, в случае, если внутри квадратных скобок пусто, возвращает пустую строку
        private static string GetSectionName(string str)
        {
            string result = "";
            if (str.StartsWith("[") && str.EndsWith("]"))
                result = str.Substring(1, str.Length - 2);
            return result;
        }

        //возвращает значение параметра определенного в переданой стринге
        private static string GetValueFromString(string str, string key)
        {
            string result = "";
            string[] dump = str.Split(new char[] { '=' }, 2);
            // Splits on the first '=' only, so "a=b=c" returns "b=c"; a line with no '=' has no
            // value. Spaces around the key are not trimmed.
            if ((dump[0] == key) && (dump.Length > 1))
                result = dump[1];
            return result;
        }

        //возвращает значение параметра из ini файла
        public string ReadValue(string section, string key)
        {
            // An empty result means not found, so a key whose value really is empty cannot be told
            // apart from a missing one.
            string result = "";
            StreamReader sr;
            string dump = "";

            if (!File.Exists(filename))
                return result;
            sr = File.OpenText(filename);
            try
            {
                while ((dump = sr.ReadLine()) != null)
                    if (GetSectionName(dump) == section)
                        while ((dump = sr.ReadLine()) != null)
                        {
                            // Stops at the next section header or at the first non-empty match; only
                            // the first section with that name is searched.
                            if ((GetSectionName(dump) != "") || (result != ""))
                                break;
                            result = GetValueFromString(dump, key);
                        }
            }
            finally
            {
                sr.Close();
            }
            return result;
        }



    }
     
    }
