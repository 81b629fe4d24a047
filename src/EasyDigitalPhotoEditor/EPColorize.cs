/*
 * Holds colorize settings in three groups: HSL hue, saturation and blend; RGB channel values; and
 * a solarize value with a linked-colors flag. A Type string chooses between HSL and RGB.
 * SaveParams writes one element per group as siblings under the caller's element, and LoadParams
 * finds them again by element name, so both methods must agree on element and attribute names.
 * Before any load, the field initializers set zero, false and "HSL".
 */
using System;
using System.Xml;

namespace EasyDigitalPhotoEditor
{
    public class EPColorize : BaseEditingParameterSet
    {
      
        public int int_HSL_hue = 0;

        public int int_HSL_Saturation = 0;

        public float float_HSL_Blend = 0f;

        public int int_RGB_Red = 0;
        public int int_RGB_Green = 0;
        public int int_RGB_Blue = 0;

        public int int_Sol_value = 0;
        public bool bool_Linkedcolors = false;
       
        public string Type = "HSL"; //HSL or RGB


        public EPColorize(string ProgVer, string ParamName, string ParamType, string ParamVer)
            : base(ProgVer, ParamName, ParamType, ParamVer)
      {
     }
  public EPColorize(string xmlString)
      : base(xmlString)
      {
      }


     public override void SaveParams(XmlDocument doc, XmlElement el  )
      {
          XmlElement elc = doc.CreateElement("EPColorize" );
          elc.SetAttribute("Type",Type );
       

          el.AppendChild(elc);

          //HSL
          XmlElement elc_HSL = doc.CreateElement("EPColorize_HSL");
          elc_HSL.SetAttribute("Hue", this.int_HSL_hue.ToString());
          elc_HSL.SetAttribute("Saturation", this.int_HSL_Saturation.ToString());
          // Blend is written with two decimals in the invariant culture, so 0.123 is stored as
          // "0.12" whatever the machine's decimal separator. The parse in LoadParams uses the same
          // culture to read it back.
          elc_HSL.SetAttribute("Blend", this.float_HSL_Blend.ToString("F2",System.Globalization.CultureInfo.InvariantCulture  ));
         

          el.AppendChild(elc_HSL);

          //RGB

          XmlElement elc_RGB = doc.CreateElement("EPColorize_RGB");
          elc_RGB.SetAttribute("R", this.int_RGB_Red.ToString());
          elc_RGB.SetAttribute("G", this.int_RGB_Green.ToString());
          elc_RGB.SetAttribute("B", this.int_RGB_Blue.ToString());


          el.AppendChild(elc_RGB);

          //Sol
          XmlElement elc_Sol = doc.CreateElement("EPColorize_SOL");
          elc_Sol.SetAttribute("Solarize", this.int_Sol_value.ToString());
          // The flag is stored as "1" or "0" because the loader parses it as an integer.
          if (this.bool_Linkedcolors == true)
          {
              elc_Sol.SetAttribute("LinkedColors", "1");
          }
          else
          {
              elc_Sol.SetAttribute("LinkedColors", "0");

          }
         

          el.AppendChild(elc_Sol);
      }
      public override void LoadParams(XmlNodeList xmlNodeList)
      {
          // Each group is matched by element name on its own. A missing group leaves its fields
          // unchanged, and a repeated group overwrites them with its last values. A missing or
          // non-numeric attribute makes Parse throw FormatException.
          for (int a = 0; a < xmlNodeList.Count; a++)
          {
              if (xmlNodeList.Item(a).Name == "EPColorize")
              {
                  XmlElement el_EPColorize = (XmlElement)xmlNodeList.Item(a);
                  // Type is taken as written, without checking that it is HSL or RGB.
                  Type = el_EPColorize.GetAttribute("Type");
                
                
             }

             if (xmlNodeList.Item(a).Name == "EPColorize_HSL")
             {
                 XmlElement el_EPColorize_HSL = (XmlElement)xmlNodeList.Item(a);

                 int_HSL_hue = int.Parse(el_EPColorize_HSL.GetAttribute("Hue"));
                 int_HSL_Saturation = int.Parse(el_EPColorize_HSL.GetAttribute("Saturation"));
                 float_HSL_Blend = float.Parse(el_EPColorize_HSL.GetAttribute("Blend"), System.Globalization.CultureInfo.InvariantCulture );

             }
             if (xmlNodeList.Item(a).Name == "EPColorize_RGB")
             {
                 XmlElement el_EPColorize_RGB = (XmlElement)xmlNodeList.Item(a);

                 int_RGB_Red = int.Parse(el_EPColorize_RGB.GetAttribute("R"));
                 int_RGB_Green = int.Parse(el_EPColorize_RGB.GetAttribute("G"));
                 int_RGB_Blue = int.Parse(el_EPColorize_RGB.GetAttribute("B"));

             }
             if (xmlNodeList.Item(a).Name == "EPColorize_SOL")
             {
                 XmlElement el_EPColorize_SOL = (XmlElement)xmlNodeList.Item(a);

                 int_Sol_value= int.Parse(el_EPColorize_SOL.GetAttribute("Solarize"));
                 int int_value= int.Parse(el_EPColorize_SOL.GetAttribute("LinkedColors"));

                 // The reset means that any LinkedColors value other than 1, such as 2, leaves the
                 // flag false.
                 bool_Linkedcolors = false;
                 if (int_value == 1)
                 {
                     bool_Linkedcolors = true;
                 }
                 else if (int_value == 0)
                 {
                     bool_Linkedcolors = false;
                 }

             }

          }
      }

     }
}
