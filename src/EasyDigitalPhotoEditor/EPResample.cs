/*
 * Holds the settings of a resize step and round-trips them through XML. SaveParams splits the
 * values over two sibling elements appended under the given parent, and LoadParams scans a node
 * list for those same two element names, in either order, to read them back.
 */
using System.Windows.Forms;
using System.Globalization;
using System.Xml;

namespace EasyDigitalPhotoEditor
{
    public class EPResample : BaseEditingParameterSet
    {
        public int intNewWidth;
        public int intNewHeight;
        public int intWidthToFit;
        public int intHeightToFit;
        public string strPercentsOrPixels = "";
        public int intTypeOfResampleAlgorithm;
        public int intwidthInPixels;
        public int intheightInPixels;
        public float intwidthInPercents;
        public float intheightInPercents;
        public int intConstrainProportionFlag;
        /// <summary>
        /// Written and read as the enum's underlying int, so the XML holds numbers, not member
        /// names.
        /// </summary>
        public Reestr.ENUM_ResizeMode resizemode;
        /// <summary>
        /// This default survives loading when no EPResample_Additions element is present, because
        /// only that element sets fitmode.
        /// </summary>
        public Reestr.ENUM_FitMode fitmode = Reestr.ENUM_FitMode.Width_and_height;
        public string modeOfExport = "";

        public EPResample(string ProgVer, string ParamName, string ParamType, string ParamVer): base(ProgVer, ParamName, ParamType, ParamVer){}
        public EPResample(string xmlString) : base(xmlString) {}

        /// <summary>
        /// Appends both elements to el, not to doc's root; el must belong to doc for AppendChild to
        /// accept them.
        /// </summary>
        public override void SaveParams(XmlDocument doc, XmlElement el)
        {
            XmlElement xmlEl1 = doc.CreateElement("EPResample");
            xmlEl1.SetAttribute("NewWidth", intNewWidth.ToString());
            xmlEl1.SetAttribute("NewHeight", intNewHeight.ToString());
            xmlEl1.SetAttribute("WidthToFit", intWidthToFit.ToString());
            xmlEl1.SetAttribute("HeightToFit", intHeightToFit.ToString());
            xmlEl1.SetAttribute("TypeOfResampleAlgorithm", intTypeOfResampleAlgorithm.ToString());
            xmlEl1.SetAttribute("modeOfExport", modeOfExport);
            el.AppendChild(xmlEl1);

            XmlElement xmlEl2 = doc.CreateElement("EPResample_Additions");
            xmlEl2.SetAttribute("resizemode", ((int)resizemode).ToString());
            xmlEl2.SetAttribute("fitmode", ((int)fitmode).ToString());
            xmlEl2.SetAttribute("intwidthInPixels", intwidthInPixels.ToString());
            xmlEl2.SetAttribute("intheightInPixels", intheightInPixels.ToString());
            // Percent values are rounded to two decimals with invariant culture, so 33.333 is
            // stored as "33.33" with a dot, whatever the user's locale; a reload yields 33.33, not
            // the original.
            xmlEl2.SetAttribute("intwidthInPercents", intwidthInPercents.ToString("F2", CultureInfo.InvariantCulture));
            xmlEl2.SetAttribute("intheightInPercents", intheightInPercents.ToString("F2", CultureInfo.InvariantCulture));
            xmlEl2.SetAttribute("strPercentsOrPixels", strPercentsOrPixels);
            xmlEl2.SetAttribute("intConstrainProportionFlag", intConstrainProportionFlag.ToString());
            el.AppendChild(xmlEl2);
        }

        public override void LoadParams(XmlNodeList xmlNodeList)
        {
            // Nodes with other names are skipped; if a name repeats, the later node's values win.
            for (int xmlNodeIndex = 0; xmlNodeIndex < xmlNodeList.Count; xmlNodeIndex++)
            {
                if (xmlNodeList.Item(xmlNodeIndex).Name == "EPResample")
                {
                    XmlElement xmlNode = (XmlElement)xmlNodeList.Item(xmlNodeIndex);
                    // GetAttribute returns an empty string for a missing attribute, so int.Parse
                    // throws FormatException and the remaining fields of this pass keep their
                    // current values.
                    intNewWidth = int.Parse(xmlNode.GetAttribute("NewWidth"));
                    intNewHeight = int.Parse(xmlNode.GetAttribute("NewHeight"));
                    intTypeOfResampleAlgorithm = int.Parse(xmlNode.GetAttribute("TypeOfResampleAlgorithm"));
                    modeOfExport = xmlNode.GetAttribute("modeOfExport");
                    intWidthToFit = int.Parse(xmlNode.GetAttribute("WidthToFit"));
                    intHeightToFit = int.Parse(xmlNode.GetAttribute("HeightToFit"));
                }
                if (xmlNodeList.Item(xmlNodeIndex).Name == "EPResample_Additions")
                {
                    XmlElement xmlNode2 = (XmlElement)xmlNodeList.Item(xmlNodeIndex);
                    // The cast from int does not check that the number is a defined member, so an
                    // unknown value is stored as is.
                    resizemode = (Reestr.ENUM_ResizeMode)int.Parse(xmlNode2.GetAttribute("resizemode"));
                    fitmode = (Reestr.ENUM_FitMode)int.Parse(xmlNode2.GetAttribute("fitmode"));
                    intwidthInPixels = int.Parse(xmlNode2.GetAttribute("intwidthInPixels"));
                    intheightInPixels = int.Parse(xmlNode2.GetAttribute("intheightInPixels"));
                    // Parsing with invariant culture matches the format used when saving, so
                    // "33.33" reads the same on a machine whose locale uses a comma.
                    intwidthInPercents = float.Parse(xmlNode2.GetAttribute("intwidthInPercents"), CultureInfo.InvariantCulture);
                    intheightInPercents = float.Parse(xmlNode2.GetAttribute("intheightInPercents"), CultureInfo.InvariantCulture);
                    strPercentsOrPixels = xmlNode2.GetAttribute("strPercentsOrPixels");
                    intConstrainProportionFlag = int.Parse(xmlNode2.GetAttribute("intConstrainProportionFlag"));
                }
            }
        }
    }
}
