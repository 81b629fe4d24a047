/*
 * Holds the settings of a straighten edit (angle, rotation and background choices, auto-crop flag)
 * and moves them to and from XML. SaveParams writes two sibling elements under the given parent,
 * and LoadParams reads them back by element name, so both must agree on element and attribute
 * names.
 */
using System.Xml;
using System.Globalization;
using System.Windows.Forms;

namespace EasyDigitalPhotoEditor
{
    public class EPStraighten : BaseEditingParameterSet
    {
        //the parameters of the plugin
        public float angle;
        //type of rotation strategy
        public int intTypeOfRotation;
        public int intTypeOfBackGround;

        public int value1 = 0;
        public int value2 = 0;
        public int intautocrop = 0;

        public EPStraighten(string ProgVer, string ParamName, string ParamType, string ParamVer)
            : base(ProgVer, ParamName, ParamType, ParamVer)
        {

        }
        public EPStraighten(string xmlString)
            : base(xmlString)
        {

        }

        public override void SaveParams(XmlDocument doc, XmlElement el)
        {
            XmlElement paramsNode = doc.CreateElement("EPStraighten");
            // Angle is kept to two decimals in invariant culture, so 12.345 is written as "12.35"
            // and reloads as 12.35.
            paramsNode.SetAttribute("Angle", angle.ToString("F2", CultureInfo.InvariantCulture));
            paramsNode.SetAttribute("TypeOfRotation", intTypeOfRotation.ToString());
            paramsNode.SetAttribute("TypeOfBackGround", intTypeOfBackGround.ToString());
            el.AppendChild(paramsNode);
            XmlElement paramsNodeADD = doc.CreateElement("EPStraighten_Additions");
            paramsNodeADD.SetAttribute("boolAutoCrop", intautocrop.ToString());
            // The saved value2 is the constant "0", not the value2 field.
            paramsNodeADD.SetAttribute("value2", "0");
            el.AppendChild(paramsNodeADD);
        }

        public override void LoadParams(XmlNodeList xmlNodeList)
        {
            // Nodes match by name in any order and other names are skipped; if a name repeats, the
            // later node's values win.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                if (xmlNodeList.Item(i).Name == "EPStraighten")
                {
                    XmlElement el = (XmlElement)xmlNodeList.Item(i);

                    angle = float.Parse(el.GetAttribute("Angle"), CultureInfo.InvariantCulture);
                    // A missing attribute yields an empty string, which int.Parse rejects with a
                    // FormatException.
                    intTypeOfRotation = int.Parse(el.GetAttribute("TypeOfRotation"));
                    intTypeOfBackGround = int.Parse(el.GetAttribute("TypeOfBackGround"));
                }
                if (xmlNodeList.Item(i).Name == "EPStraighten_Additions")
                {
                    XmlElement el = (XmlElement)xmlNodeList.Item(i);

                    intautocrop = int.Parse(el.GetAttribute("boolAutoCrop"));
                    value2 = int.Parse(el.GetAttribute("value2"));
                }
            }
        }

    }

}
