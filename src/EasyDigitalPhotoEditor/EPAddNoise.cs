/*
 * Holds the radius setting for an add-noise edit and round-trips it through XML. SaveParams
 * appends an EPAddNoise element with a Radius attribute to the given parent, and LoadParams scans
 * a node list for elements of that name and reads Radius back.
 */
using System.Xml;

namespace EasyDigitalPhotoEditor
{
    public class EPAddNoise : BaseEditingParameterSet
    {

        public int radius = 1;

        public EPAddNoise(string ProgVer, string ParamName, string ParamType, string ParamVer) : 
            base(ProgVer, ParamName, ParamType, ParamVer){
        }

        public EPAddNoise(string xmlString) :
            base(xmlString){
        }

        public override void SaveParams(XmlDocument doc, XmlElement el)
        {

            XmlElement prm = doc.CreateElement("EPAddNoise");
            prm.SetAttribute("Radius", radius.ToString());

            el.AppendChild(prm);
        }

        public override void LoadParams(XmlNodeList xmlNodeList)
        {
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                if (xmlNodeList.Item(i).Name == "EPAddNoise")
                {
                    XmlElement tempNode = (XmlElement)xmlNodeList.Item(i);
                    // int.Parse throws if Radius is missing or not an integer; if several
                    // EPAddNoise elements are present, the last one wins.
                    this.radius = int.Parse(tempNode.GetAttribute("Radius"));
                }
            }
        }
    }
}
