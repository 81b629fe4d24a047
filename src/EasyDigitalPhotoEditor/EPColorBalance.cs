/*
 * Holds colour-balance settings, namely a mode string, three per-channel factors and one linked
 * factor, and moves them to and from XML. SaveParams appends three sibling elements under the
 * given parent, and LoadParams scans a node list for those same element names. The element and
 * attribute names in both methods must therefore match. Numbers are written with three decimals,
 * so a round trip rounds: 1.23456 is saved as "1.235".
 */
#region Using directives

using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;

#endregion

namespace EasyDigitalPhotoEditor
{
   public class EPColorBalance : BaseEditingParameterSet
   {
      public String Type = "LINK";

      /// <summary>
      /// Per-channel factors start at 1.0 and are saved together in one element.
      /// </summary>
      public float float_IND_Red = 1.0f;
      public float float_IND_Green = 1.0f;
      public float float_IND_Blue = 1.0f;
      public float float_Link_value = 1.0f;

      public EPColorBalance(string ProgVer, string ParamName, string ParamType, string ParamVer) :
         base(ProgVer, ParamName, ParamType, ParamVer)
      {
      }
      
      public EPColorBalance(string xmlString) :
         base(xmlString)
      {
      }

      public override void SaveParams(XmlDocument doc, XmlElement el)
      {
         XmlElement el2 = doc.CreateElement("EPColorBalance");
         el2.SetAttribute("Type", Type);
         el.AppendChild(el2);

         XmlElement el3 = doc.CreateElement("EPColorBalance_IND");
         // "F3" with the invariant culture always writes a dot as the decimal separator, whatever
         // the machine's locale, which matches the invariant parse in LoadParams.
         el3.SetAttribute("R", float_IND_Red.ToString("F3", CultureInfo.InvariantCulture));
         el3.SetAttribute("G", float_IND_Green.ToString("F3", CultureInfo.InvariantCulture));
         el3.SetAttribute("B", float_IND_Blue.ToString("F3", CultureInfo.InvariantCulture));
         el.AppendChild(el3);

         XmlElement el4 = doc.CreateElement("EPColorBalance_LINK");
         el4.SetAttribute("Value", float_Link_value.ToString("F3", CultureInfo.InvariantCulture));
         el.AppendChild(el4);
      }

      public override void LoadParams(XmlNodeList xmlNodeList)
      {
         // Each node's name is checked against all three names independently. A repeated element
         // therefore overwrites the earlier values, so the last one wins, and nodes with other
         // names are skipped.
         for (int nodeCounter = 0; nodeCounter < xmlNodeList.Count; nodeCounter++)
         {
            if (xmlNodeList.Item(nodeCounter).Name == "EPColorBalance")
            {
               XmlElement el = (XmlElement)xmlNodeList.Item(nodeCounter);
               Type = el.GetAttribute("Type");
            }

            if (xmlNodeList.Item(nodeCounter).Name == "EPColorBalance_IND")
            {
               XmlElement el = (XmlElement)xmlNodeList.Item(nodeCounter);
               // float.Parse throws on a missing or non-numeric attribute, and any fields already
               // read from earlier nodes keep their new values.
               float_IND_Red = float.Parse(el.GetAttribute("R"), CultureInfo.InvariantCulture);
               float_IND_Green = float.Parse(el.GetAttribute("G"), CultureInfo.InvariantCulture);
               float_IND_Blue = float.Parse(el.GetAttribute("B"), CultureInfo.InvariantCulture);
            }

            if (xmlNodeList.Item(nodeCounter).Name == "EPColorBalance_LINK")
            {
               XmlElement el = (XmlElement)xmlNodeList.Item(nodeCounter);
               float_Link_value = float.Parse(el.GetAttribute("Value"), CultureInfo.InvariantCulture);
            }

         }
      }


   }
}
