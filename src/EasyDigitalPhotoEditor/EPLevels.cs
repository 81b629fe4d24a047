/*
 * Holds a levels setting, a channel selection string plus an input range from in_left (default 0)
 * to in_right (default 255), and stores it as two sibling XML elements that LoadParams reads back
 * by element name.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Xml;

namespace EasyDigitalPhotoEditor {
    public class EPLevels : BaseEditingParameterSet {
        public int in_left;

        public string typeOfChannels = "ALL";

        public int in_right = 255;

        public EPLevels(string ProgVer, string ParamName, string ParamType, string ParamVer) : base(ProgVer, ParamName, ParamType, ParamVer) {
        }
        public EPLevels(string xmlString) : base(xmlString) {
        }
        /// <summary>
        /// Both elements go directly under el, not nested, so the loader must receive el's children
        /// to find them.
        /// </summary>
        public override void SaveParams(XmlDocument doc, XmlElement el) {
            XmlElement elem = doc.CreateElement("EPLevels");
            elem.SetAttribute("Type", typeOfChannels);
            el.AppendChild(elem);

            XmlElement elem2 = doc.CreateElement("EPLevels_base");
            elem2.SetAttribute("Begin", in_left.ToString());
            elem2.SetAttribute("End", in_right.ToString());
            el.AppendChild(elem2);
        }

        /// <summary>
        /// Nodes with other names are skipped, and a missing element keeps the current value. If a
        /// name repeats, the last one wins. An absent or non-numeric Begin or End makes Int32.Parse
        /// throw.
        /// </summary>
        public override void LoadParams(XmlNodeList xmlNodeList) {
            for (int i = 0; i < xmlNodeList.Count; i++) {
                if (xmlNodeList.Item(i).Name == "EPLevels") {
                    XmlElement el1 = (XmlElement)xmlNodeList.Item(i);
                    typeOfChannels = el1.GetAttribute("Type");
                }
                if (xmlNodeList.Item(i).Name == "EPLevels_base") {
                    XmlElement el1 = (XmlElement)xmlNodeList.Item(i);
                    in_left = Int32.Parse(el1.GetAttribute("Begin"));
                    in_right = Int32.Parse(el1.GetAttribute("End"));
                }
            }
        }
    }
}
