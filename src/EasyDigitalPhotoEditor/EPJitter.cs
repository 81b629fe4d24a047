/*
 * Keeps the jitter radius and serialises it as an EPJitter element with a Radius attribute. When
 * the node list holds several EPJitter elements, LoadParams keeps the value from the last one.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace EasyDigitalPhotoEditor
{
	public class EPJitter : BaseEditingParameterSet
	{
		public int radius = 1;
		
		public EPJitter(string ProgVer, string ParamName, string ParamType, string ParamVer) : base(ProgVer, ParamName, ParamType, ParamVer)
		{}

		public EPJitter(string xmlString) : base(xmlString)
		{ }
		public override void SaveParams(System.Xml.XmlDocument doc, System.Xml.XmlElement el)
		{

			XmlElement epJ = doc.CreateElement("EPJitter");
			epJ.SetAttribute("Radius", radius.ToString());
			el.AppendChild(epJ);
		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			for (int i = 0; i < xmlNodeList.Count; i++)
				if (xmlNodeList.Item(i).Name == "EPJitter")
				{
					XmlElement el = (XmlElement)xmlNodeList.Item(i);

					// A missing Radius attribute yields an empty string, which int.Parse rejects
					// with an exception.
					radius = int.Parse(el.GetAttribute("Radius"));

				}
		}
	}

}
