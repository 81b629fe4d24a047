/*
 * Holds one sepia tone setting and writes it to, or reads it from, an EPSepia XML element with a
 * SepiaTone attribute. LoadParams checks every node in the list by name, so with several EPSepia
 * nodes the last one wins, and with none the default of 30 stays.
 */
using System.Xml;

namespace EasyDigitalPhotoEditor
{
    public class EPSepia : BaseEditingParameterSet
    {
        public int int_sepia_tone = 30; //от 0 до 100

        public EPSepia(string ProgVer, string ParamName, string ParamType, string ParamVer)
            : base(ProgVer, ParamName, ParamType, ParamVer)
        {
        }

        public EPSepia(string xmlString)
            : base(xmlString)
        {
        }

        public override void SaveParams(XmlDocument doc, XmlElement el)
        {
            XmlElement tempElement = doc.CreateElement("EPSepia");
            tempElement.SetAttribute("SepiaTone", int_sepia_tone.ToString());

            el.AppendChild(tempElement);
        }

        public override void LoadParams(XmlNodeList xmlNodeList)
        {
            for (int i1 = 0; i1 < xmlNodeList.Count; i1++)
            {
                if (xmlNodeList.Item(i1).Name == "EPSepia")
                {
                    XmlElement xe = (XmlElement)xmlNodeList.Item(i1);
                    // A missing or non-numeric attribute makes int.Parse throw.
                    int_sepia_tone = int.Parse(xe.GetAttribute("SepiaTone"));
                }
            }
        }
    }
}
