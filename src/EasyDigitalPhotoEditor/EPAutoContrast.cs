using System.Windows.Forms;
using System.Xml;

namespace EasyDigitalPhotoEditor
{
	public class EPAutoContrast : BaseEditingParameterSet
	{
		public int intLevel = 100;

		//constructor for new parameter set when changing settings:
		public EPAutoContrast(string ProgVer, string ParamName, string ParamType, string ParamVer)
			: base(ProgVer, ParamName, ParamType, ParamVer)
		{
		}

		//constructor for loading parameterset based on xmlString:
		public EPAutoContrast(string xmlString)
			: base(xmlString)
		{
		}

		# region Load & Save parameters

		public override void SaveParams(XmlDocument doc, XmlElement el)
		{
			// save parameter to the file
			XmlElement NodeEPAutoContrast = doc.CreateElement("EPAutoContrast");
			// Saved as an attribute of a child element, which LoadParams looks for by the same
			// names.
			NodeEPAutoContrast.SetAttribute("intLevel", intLevel.ToString());			

			el.AppendChild(NodeEPAutoContrast);
		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			// load parameter from the file
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				// Every matching element is read, so when there are several the last one wins;
				// when there are none the level stays at 100.
				if (xmlNodeList.Item(i).Name == "EPAutoContrast")
				{
					XmlElement xmlNodeEPAutoContrast = (XmlElement)xmlNodeList.Item(i);
					// A missing or non-numeric attribute makes int.Parse throw.
					intLevel = int.Parse(xmlNodeEPAutoContrast.GetAttribute("intLevel"));
				}			
			  
			}
		}

		#endregion
	}
}
