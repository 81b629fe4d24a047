/*
 * Holds a crop as four integer edges plus an extra integer, value2, and moves them to and from XML
 * for the base editing-parameter set. SaveParams appends two sibling child elements, EPCrop and
 * EPCrop_Additions, under the given element. LoadParams scans a node list for those same two names
 * to fill the fields back.
 */
using System.Xml;

namespace EasyDigitalPhotoEditor
{
    public class EPCrop : BaseEditingParameterSet
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
        public int value2;


        public EPCrop(string ProgVer,
                    string ParamName,
                    string ParamType,
                    string ParamVer)
            : base(ProgVer, ParamName, ParamType, ParamVer)
        {

        }

        public EPCrop(string xmlString)
            : base(xmlString)
        {
        }

        public override void SaveParams(XmlDocument doc, XmlElement el)
        {

            XmlElement ee;


            ee = doc.CreateElement("EPCrop");
            ee.SetAttribute("left", left.ToString());
            ee.SetAttribute("top", top.ToString());
            ee.SetAttribute("right", right.ToString());
            ee.SetAttribute("bottom", bottom.ToString());


            el.AppendChild(ee);

            ee = doc.CreateElement("EPCrop_Additions");
            // The literal "0" is written, not the field, so a save followed by a load always
            // yields value2 = 0, whatever value2 held.
            ee.SetAttribute("value2", "0");

            el.AppendChild(ee);


        }

        public override void LoadParams(XmlNodeList xmlNodeList)
        {
            // Nodes are matched by name, so their order and any other nodes in the list do not
            // matter, and when a name repeats the last match wins. A missing or non-integer
            // attribute makes int.Parse throw.
            for (int ii = 0; ii < xmlNodeList.Count; ii++)
            {
                if (xmlNodeList.Item(ii).Name == "EPCrop")
                {
                    XmlElement xe = (XmlElement)xmlNodeList.Item(ii);
                    left = int.Parse(xe.GetAttribute("left"));
                    top = int.Parse(xe.GetAttribute("top"));
                    right = int.Parse(xe.GetAttribute("right"));
                    bottom = int.Parse(xe.GetAttribute("bottom"));
                  
                   

                }
                 if (xmlNodeList.Item(ii).Name == "EPCrop_Additions")
                {
                    XmlElement xe = (XmlElement)xmlNodeList.Item(ii);
                      value2 = int.Parse(xe.GetAttribute("value2"));
                }
            }

        }
    }
}
