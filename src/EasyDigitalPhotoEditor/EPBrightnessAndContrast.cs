/*
 * Stores a brightness and contrast pair as editing parameters and round-trips them through XML;
 * the base class handles construction, either from version and name strings or from an XML string.
 * SaveParams appends two sibling elements to the caller's element, and LoadParams scans a node
 * list for those same names.
 */
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;
using System.Xml;


namespace EasyDigitalPhotoEditor
{
    public class EPBrightnessAndContrast : BaseEditingParameterSet
    {
        public int intb;
        public int intc;
        public int value2;
       public EPBrightnessAndContrast(string ProgVer, string ParamName, string ParamType, string ParamVer)
           : base( ProgVer,  ParamName,  ParamType,  ParamVer)
      {
      }
  public EPBrightnessAndContrast(string xmlString)
      : base( xmlString)
      {
      }


     public override void SaveParams(XmlDocument doc, XmlElement el  )
      {
          XmlElement elc = doc.CreateElement("EPBrightnessAndContrast" );
          elc.SetAttribute("Brightness", this.intb.ToString ());
            elc.SetAttribute("Contrast", this.intc.ToString ( )  );
       

              el.AppendChild(elc );

              // This goes in a separate sibling element so LoadParams can pick it up by its own
              // name.
              XmlElement elc2 = doc.CreateElement("EPBrightnessAndContrast_Additions");
              elc2.SetAttribute("value2", "0");

              el.AppendChild(elc2);

      }
      /// <summary>
      /// Nodes are matched by element name in list order, so a repeated element overwrites earlier
      /// values. A missing or non-numeric attribute makes int.Parse throw FormatException.
      /// </summary>
      public override void LoadParams(XmlNodeList xmlNodeList)
      {
          for (int a = 0; a < xmlNodeList.Count; a++)
          {
              if (xmlNodeList.Item(a).Name == "EPBrightnessAndContrast")
              {
                  XmlElement el_EPBrightnessAndContrast = (XmlElement)xmlNodeList.Item(a);
                  intb = int.Parse(el_EPBrightnessAndContrast.GetAttribute("Brightness"));
                  intc = int.Parse(el_EPBrightnessAndContrast.GetAttribute("Contrast"));
              }

              if (xmlNodeList.Item(a).Name == "EPBrightnessAndContrast_Additions")
              {
                  XmlElement el_EPBrightnessAndContrast = (XmlElement)xmlNodeList.Item(a);
                  value2 = int.Parse (el_EPBrightnessAndContrast.GetAttribute("value2"));
                
              }
          }
      }

     }
}
