/*
 * Holds the strength of an auto colour enhance step in intLevel and carries it through XML as an
 * EPAutoColorEnhance element with one intLevel attribute. SaveParams appends that element under
 * the parent it is given, and LoadParams reads it back from a node list.
 */
using System.Xml;

namespace EasyDigitalPhotoEditor
{
	public class EPAutoColorEnhance : BaseEditingParameterSet
	{
		/// <summary>
		/// Defaults to 100, the same value that BasicEditWindow.AutoLevelPercent holds.
		/// </summary>
		public int intLevel = 100;

		//constructor for new parameter set when changing settings:
		public EPAutoColorEnhance(string ProgVer, string ParamName, string ParamType, string ParamVer)
			: base(ProgVer, ParamName, ParamType, ParamVer)
		{
		}

		//constructor for loading parameterset based on xmlString:
		public EPAutoColorEnhance(string xmlString)
			: base(xmlString)
		{
		}

		# region Load & Save parameters

		public override void SaveParams(XmlDocument doc, XmlElement el)
		{
			XmlElement NodeEPAutoColorEnhance = doc.CreateElement("EPAutoColorEnhance");
			// Written with the current culture's integer format, which int.Parse in LoadParams
			// reads back in the same way.
			NodeEPAutoColorEnhance.SetAttribute("intLevel", intLevel.ToString());
			el.AppendChild(NodeEPAutoColorEnhance);
		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			// Every matching element is read in turn, so when the list holds several of them the
			// last one wins.
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				if (xmlNodeList.Item(i).Name == "EPAutoColorEnhance")
				{
					XmlElement xmlNodeEPAutoColorEnhance = (XmlElement)xmlNodeList.Item(i);
					// GetAttribute gives an empty string when the attribute is missing, and
					// int.Parse then throws.
					intLevel = int.Parse(xmlNodeEPAutoColorEnhance.GetAttribute("intLevel"));
				}
			}
		}

		#endregion
	}
}
