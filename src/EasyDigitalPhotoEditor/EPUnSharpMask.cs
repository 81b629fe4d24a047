/*
 * Holds the unsharp-mask amount, radius and threshold and stores them as attributes of one
 * EPUnSharpMask element. SaveParams and LoadParams use the invariant culture for the floats, so a
 * file written under one locale reads back under another.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;

namespace EasyDigitalPhotoEditor
{
	public class EPUnSharpMask : BaseEditingParameterSet
	{
		public float float_radius = 0;
		public float float_amount = 0;
		public int int_Thresold_value = 0;

		public EPUnSharpMask(string ProgVer, string ParamName, string ParamType, string ParamVer) : base(ProgVer, ParamName, ParamType, ParamVer)
		{}
	
		public EPUnSharpMask(string xmlString) : base(xmlString)
		{ }
		public override void SaveParams(System.Xml.XmlDocument doc, System.Xml.XmlElement el)
		{
			XmlElement pn = doc.CreateElement("EPUnSharpMask");
			// F3 keeps three decimals, so a radius of 1.23456 is saved as "1.235" and reloads as
			// 1.235.
			pn.SetAttribute("Amount", float_amount.ToString("F3", CultureInfo.InvariantCulture));
			pn.SetAttribute("Radius", float_radius.ToString("F3", CultureInfo.InvariantCulture));
			pn.SetAttribute("Thresold", int_Thresold_value.ToString());
			el.AppendChild(pn);
		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			for (int i = 0; i < xmlNodeList.Count; i++)
				if (xmlNodeList.Item(i).Name == "EPUnSharpMask")
				{
					XmlElement el = (XmlElement)xmlNodeList.Item(i);

					float_amount = float.Parse(el.GetAttribute("Amount"), CultureInfo.InvariantCulture);
					float_radius = float.Parse(el.GetAttribute("Radius"), CultureInfo.InvariantCulture);
					// The attribute names read here must match those SaveParams writes. Renaming
					// one side alone makes reloads throw.
					int_Thresold_value = int.Parse(el.GetAttribute("Thresold"));

				}

		}
	}

}
