using System.Xml;
using Reestr;

namespace EasyDigitalPhotoEditor
{
	/// <summary>
	/// One rotate or mirror step of the edit history; the step is an ENUM_ROTATE value.
	/// </summary>
	public class EPRotate : BaseEditingParameterSet
	{
		public ENUM_ROTATE RotateType = ENUM_ROTATE.RIGHT;

		//constructor for new parameter set when changing settings:
		public EPRotate(string ProgVer, string ParamName, string ParamType, string ParamVer)
			: base(ProgVer, ParamName, ParamType, ParamVer)
		{
		}

		//constructor for loading parameterset based on xmlString:
		public EPRotate(string xmlString)
			: base(xmlString)
		{
		}

		# region Load & Save parameters

		public override void SaveParams(XmlDocument doc, XmlElement el)
		{
			XmlElement NodeEPRotate = doc.CreateElement("EPRotate");
			NodeEPRotate.SetAttribute("RotateType", ((int)RotateType).ToString());
			el.AppendChild(NodeEPRotate);
		}

		public override void LoadParams(XmlNodeList xmlNodeList)
		{
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				if (xmlNodeList.Item(i).Name == "EPRotate")
				{
					XmlElement xmlNodeEPRotate = (XmlElement)xmlNodeList.Item(i);
					RotateType = (ENUM_ROTATE)int.Parse(xmlNodeEPRotate.GetAttribute("RotateType"));
				}
			}
		}

		#endregion
	}
}
