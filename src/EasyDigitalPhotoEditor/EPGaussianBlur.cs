using System.Xml;
using System.Globalization;

namespace EasyDigitalPhotoEditor
{
	/// <summary>
	/// Effect settings for Gaussian blur, saved to and loaded from XML as a single Radius value
	/// (source pixels).
	/// </summary>
	public class EPGaussianBlur : BaseEditingParameterSet
	{
		public float radius = 1;

		public EPGaussianBlur(string ProgVer, string ParamName, string ParamType, string ParamVer) : base(ProgVer, ParamName, ParamType, ParamVer)
		{}

		public EPGaussianBlur(string xmlString) : base(xmlString)
		{ }
		public override void SaveParams(System.Xml.XmlDocument doc, System.Xml.XmlElement el)
		{
			XmlElement epG = doc.CreateElement("EPGaussianBlur");
			// Invariant culture with "F3", as the other float radii are written.
			epG.SetAttribute("Radius", radius.ToString("F3", CultureInfo.InvariantCulture));
			el.AppendChild(epG);
		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			for (int i = 0; i < xmlNodeList.Count; i++)
				if (xmlNodeList.Item(i).Name == "EPGaussianBlur")
				{
					XmlElement el = (XmlElement)xmlNodeList.Item(i);
					radius = float.Parse(el.GetAttribute("Radius"), CultureInfo.InvariantCulture);
				}
		}
	}

}
