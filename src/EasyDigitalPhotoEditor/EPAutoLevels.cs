/*
 * Stores the strength of an auto levels step in intLevel and saves it as an EPAutoLevels child
 * element with an intLevel attribute. LoadParams scans a node list for that element and parses the
 * attribute back.
 */
using System.Xml;

namespace EasyDigitalPhotoEditor
{
	public class EPAutoLevels : BaseEditingParameterSet
	{
		/// <summary>
		/// Starts at 100, the value that BasicEditWindow passes for its auto actions.
		/// </summary>
		public int intLevel = 100;

		//constructor for new parameter set when changing settings:
		public EPAutoLevels(string ProgVer, string ParamName, string ParamType, string ParamVer)
			: base(ProgVer, ParamName, ParamType, ParamVer)
		{
		}

		//constructor for loading parameterset based on xmlString:
		public EPAutoLevels(string xmlString)
			: base(xmlString)
		{
		}

		# region Load & Save parameters

		public override void SaveParams(XmlDocument doc, XmlElement el)
		{
			XmlElement NodeEPAutoLevels = doc.CreateElement("EPAutoLevels");
			// Plain ToString of an int, so the text is a whole number that int.Parse can read
			// back.
			NodeEPAutoLevels.SetAttribute("intLevel", intLevel.ToString());
			el.AppendChild(NodeEPAutoLevels);
		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				// A list with no EPAutoLevels element leaves intLevel unchanged; when the list
				// holds several such elements, the last one is kept.
				if (xmlNodeList.Item(i).Name == "EPAutoLevels")
				{
					XmlElement xmlNodeEPAutoLevels = (XmlElement)xmlNodeList.Item(i);
					intLevel = int.Parse(xmlNodeEPAutoLevels.GetAttribute("intLevel"));
				}
			}
		}

		#endregion
	}
}
