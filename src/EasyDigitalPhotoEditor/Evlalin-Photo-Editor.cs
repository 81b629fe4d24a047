/*
 * Turns editing parameter sets into an XML string and back. The string has the form root, then
 * EditingSet, where EditingSet holds four descriptive attributes. Subclasses add their own child
 * elements through the SaveParams and LoadParams hooks. The string constructor parses the XML and
 * calls the virtual LoadParams from the base constructor. In C#, derived field initializers run
 * before that call, so loaded values replace the subclass defaults instead of being reset by them.
 */
namespace EasyDigitalPhotoEditor
{
    using System;
    using System.Xml;
    using System.IO;
    using System.Text;
    using System.Globalization;

    public abstract class BaseEditingParameterSet
    {
        private string progVer;
        private string paramName;
        private string paramType;
        private string paramVer;
        private XmlDocument doc;

        public BaseEditingParameterSet()
        {
        }

        public BaseEditingParameterSet(string xmlString)
        {
            this.doc = new XmlDocument();
            // With a null resolver, the parser does not fetch external DTDs or entities while
            // loading.
            this.doc.XmlResolver = null;
            this.doc.LoadXml(xmlString);
            XmlNode node = this.doc.DocumentElement;
            // Only the first EditingSet child of the root is read. If there is none, element is
            // null and the next line throws. Missing attributes come back as empty strings.
            XmlNodeList list = node.SelectNodes("EditingSet");
            XmlElement element = (XmlElement) list.Item(0);
            this.ProgVer = element.GetAttribute("progVer");
            this.ParamName = element.GetAttribute("paramName");
            this.ParamType = element.GetAttribute("paramType");
            this.ParamVer = element.GetAttribute("paramVer");
            this.LoadParams(element.ChildNodes);
        }

        public BaseEditingParameterSet(string ProgVer, string ParamName, string ParamType, string ParamVer)
        {
            this.progVer = ProgVer;
            this.paramName = ParamName;
            this.paramType = ParamType;
            this.paramVer = ParamVer;
        }
        public virtual void SaveParams(XmlDocument doc, XmlElement el)
        {
        }
        public virtual void LoadParams(XmlNodeList xmlNodeList)
        {
        }
        public XmlDocument Doc
        {
            get
            {
                return this.doc;
            }
            set
            {
                this.doc = value;
            }
        }


        public string GetFormattedStringOfXML()
        {
            // Each call builds a fresh document and stores it in Doc, so any tree loaded or
            // assigned earlier is discarded.
            this.doc = new XmlDocument();
            XmlElement el = this.doc.CreateElement("root");
            XmlElement ele = this.doc.CreateElement("EditingSet");
            ele.SetAttribute("progVer", this.ProgVer);
            ele.SetAttribute("paramName", this.ParamName);
            ele.SetAttribute("paramType", this.ParamType);
            ele.SetAttribute("paramVer", this.ParamVer);
            // Subclasses must create their elements through this same doc, or appending them would
            // fail.
            this.SaveParams(this.doc, ele);
            el.AppendChild(ele);
            this.doc.AppendChild(el);
            MemoryStream memStream = new MemoryStream();
            this.doc.Save(memStream);
            memStream.Seek(0L, SeekOrigin.Begin);
            // GetBuffer can return a buffer longer than the written data, so the length limits
            // decoding to the bytes Save actually produced.
            string str = Encoding.UTF8.GetString(memStream.GetBuffer(), 0, (int)memStream.Length);
            memStream.Dispose();
            return str;
        }
        public string ProgVer
        {
            get
            {
                return this.progVer;
            }
            set
            {
                this.progVer = value;
            }
        }

        public string ParamName
        {
            get
            {
                return this.paramName;
            }
            set
            {
                this.paramName = value;
            }
        }

        public string ParamType
        {
            get
            {
                return this.paramType;
            }
            set
            {
                this.paramType = value;
            }
        }

        public string ParamVer
        {
            get
            {
                return this.paramVer;
            }
            set
            {
                this.paramVer = value;
            }
        }
    }

    public class EPColorStretch : BaseEditingParameterSet
    {
        /// <summary>
        /// A value of -1 in both fields means nothing has been set or loaded.
        /// </summary>
        public int Type = -1;
        public double double_Thresold_value = -1;
        public EPColorStretch(string ProgVer, string ParamName, string ParamType, string ParamVer) : base (ProgVer, ParamName, ParamType, ParamVer)
        {
        }
        public EPColorStretch(string xmlString)
            : base(xmlString)
        {
        }

        public override void SaveParams(XmlDocument doc, XmlElement el)
        {
            XmlElement elem = doc.CreateElement("EPColorStretch");
            elem.SetAttribute("Method", this.Type.ToString());
            // The value is narrowed to float and written with three decimals in invariant culture,
            // so 0.12345 is stored as "0.123".
            elem.SetAttribute("Value", ((float)this.double_Thresold_value).ToString("F3", CultureInfo.InvariantCulture));
            el.AppendChild(elem);
        }

        /// <summary>
        /// Every child is scanned. If several EPColorStretch elements exist, the last one wins. If
        /// none exists, the -1 defaults stay. An empty or missing Method or Value makes the parse
        /// throw FormatException.
        /// </summary>
        public override void LoadParams(XmlNodeList xmlNodeList)
        {
            for (int i = 0; i < xmlNodeList.Count; ++i)
            {
                if (xmlNodeList.Item(i).Name == "EPColorStretch")
                {
                    XmlElement el = (XmlElement)xmlNodeList.Item(i);
                    double_Thresold_value = float.Parse(el.GetAttribute("Value"), CultureInfo.InvariantCulture);
                    Type = int.Parse(el.GetAttribute("Method"));
                }
            }
        }
    }
}
