/*
 * Holds the single edge setting, radius, and moves it to and from XML as an EPEdge element whose
 * KSize attribute carries the value. LoadParams keeps the value of the last EPEdge element in the
 * list.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace EasyDigitalPhotoEditor
{
	public class EPEdge : BaseEditingParameterSet
	{
		public Int64 radius = 1;

		public EPEdge(string ProgVer, string ParamName, string ParamType, string ParamVer) : base(ProgVer, ParamName, ParamType, ParamVer)
		{}
		
		public EPEdge(string xmlString) : base(xmlString)
		{ }		
		public override void SaveParams(System.Xml.XmlDocument doc, System.Xml.XmlElement el)
		{
			XmlElement pn = doc.CreateElement("EPEdge");
			pn.SetAttribute("KSize", radius.ToString());
			el.AppendChild(pn);
		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			for (int i = 0; i < xmlNodeList.Count; i++)
				if (xmlNodeList.Item(i).Name == "EPEdge")
				{
					XmlElement el = (XmlElement)xmlNodeList.Item(i);

					// Parsed with int.Parse, so a missing or non-numeric KSize throws.
					radius = int.Parse(el.GetAttribute("KSize"));
				}


		}
	}

}
