/*
 * Holds soft-light settings (radius, intensity, brightness) on top of the base parameter-set
 * class, and converts them to and from an EPSoftLight XML element that has one attribute per
 * value.
 */
namespace EasyDigitalPhotoEditor
{
    using System.Globalization;
    using System.Windows.Forms;
    using System.Xml;

    public class EPSoftLight : BaseEditingParameterSet
    {
        public float float_radius;
        public int int_intensity;
        public int int_brightness;

        public EPSoftLight(string ProgVer, string ParamName, string ParamType, string ParamVer) : base(ProgVer, ParamName, ParamType, ParamVer)
        {
        }

        public EPSoftLight(string xmlString) : base(xmlString)
        {
        }

        /// <summary>
        /// Scans every node, so when several EPSoftLight elements exist the last one wins, and with
        /// none the fields keep their current values. A missing attribute reads as an empty string,
        /// which makes Parse throw.
        /// </summary>
        public override void LoadParams(XmlNodeList xmlNodeList)
        {
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                if (xmlNodeList.Item(i).Name == "EPSoftLight")
                {
                    XmlElement item = (XmlElement) xmlNodeList.Item(i);
                    this.float_radius = float.Parse(item.GetAttribute("Radius"), CultureInfo.InvariantCulture);
                    this.int_intensity = int.Parse(item.GetAttribute("Intensity"));
                    this.int_brightness = int.Parse(item.GetAttribute("Brightness"));
                }
            }
        }

        public override void SaveParams(XmlDocument doc, XmlElement el)
        {
            XmlElement newChild = doc.CreateElement("EPSoftLight");
            // Written with three decimals in the invariant culture, so 2.5 becomes "2.500" and
            // reloading rounds the radius to three places.
            newChild.SetAttribute("Radius", this.float_radius.ToString("F3", CultureInfo.InvariantCulture));
            newChild.SetAttribute("Brightness", this.int_brightness.ToString());
            newChild.SetAttribute("Intensity", this.int_intensity.ToString());
            el.AppendChild(newChild);
        }
    }
}
