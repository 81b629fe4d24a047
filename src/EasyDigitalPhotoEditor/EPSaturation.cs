using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Xml;

namespace EasyDigitalPhotoEditor
{
    #region Параметры операции "Насыщенность"

    /// <summary>
    /// класс параметров изменения насыщенности
    /// </summary>
    public class EPSaturation : BaseEditingParameterSet
    {
        /// <summary>
        /// параметр насыщенности изменения палитры
        /// </summary>
        public int Saturate;
        public int type;
        public int value2;


        /// <summary>
        /// конструктор по имени и типу имени параметров операции и версии программы
        /// </summary>
        /// <param name="ProgVer">версия программы</param>
        /// <param name="ParamName">имя параметра операции</param>
        /// <param name="ParamType">тип имени параметра операции</param>
        /// <param name="ParamVer">версия параметра операции</param>
        public EPSaturation(string ProgVer, string ParamName, string ParamType, string ParamVer)
            : base(ProgVer, ParamName, ParamType, ParamVer)
        {
        }

        /// <summary>
        /// конструктор по строковому параметру
        /// в строке сохранено все имя и тип параметра и версия программы
        /// </summary>
        /// <param name="xmlString">XML-строка профиля</param>
        public EPSaturation(string xmlString)
            : base(xmlString)
        {

        }

        /// <summary>
        /// сохранить параметры операции
        /// </summary>
        /// <param name="doc">документ XML</param>
        /// <param name="el">элемент документа XML</param>
        public override void SaveParams(XmlDocument doc, XmlElement el)
        {
            XmlElement xmlElementNode;

            xmlElementNode = doc.CreateElement("EPSaturation");
            xmlElementNode.SetAttribute("Saturation", Saturate.ToString());
            xmlElementNode.SetAttribute("Type", type.ToString());
            el.AppendChild(xmlElementNode);

            // The extra values go in a second sibling element, so readers that only look for
            // "EPSaturation" still find the main values unchanged.
            xmlElementNode = doc.CreateElement("EPSaturation_Additions");
            xmlElementNode.SetAttribute("value2", value2.ToString());
            el.AppendChild(xmlElementNode);
        }
        /// <summary>
        /// загрузить параметры операции
        /// </summary>
        /// <param name="xmlNodeList">элемент профиля операции</param>
        public override void LoadParams(XmlNodeList xmlNodeList)
        {
            // Matching is by element name, not position, so the two elements may come in either
            // order. A later element with the same name overwrites the values taken from an
            // earlier one. An empty list leaves every field at its current value.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                if (xmlNodeList.Item(i).Name == "EPSaturation")
                {
                    XmlElement el = (XmlElement)xmlNodeList.Item(i);
                    // A missing or non-numeric attribute makes int.Parse throw, and the values
                    // read before it in this call stay assigned.
                    Saturate = int.Parse(el.GetAttribute("Saturation"));
                    type = int.Parse(el.GetAttribute("Type"));

                }
                // This is not an else branch, but the two names differ, so at most one branch runs
                // for each node.
                if (xmlNodeList.Item(i).Name == "EPSaturation_Additions")
                {
                    XmlElement el = (XmlElement)xmlNodeList.Item(i);
                    value2 = int.Parse(el.GetAttribute("value2"));
                }

            }
        }


    }


    #endregion

    #region Параметры операции Софт-фокус

        /// <summary>
        /// класс параметров операции Софт-фокус
        /// </summary>
        public class EPSoftFocuse : BaseEditingParameterSet
        {
            /// <summary>
            /// размер области фокуса
            /// </summary>
            public int int_focusRadius;
            /// <summary>
            /// сила размытия
            /// </summary>
            public float float_blurRadiusAmount;
            /// <summary>
            /// координаты центра фокуса
            /// </summary>
            public int  x,  y;


            /// <summary>
            /// конструктор по имени и типу имени параметров операции и версии программы
            /// </summary>
            /// <param name="ProgVer">версия программы</param>
            /// <param name="ParamName">имя параметра операции</param>
            /// <param name="ParamType">тип имени параметра операции</param>
            /// <param name="ParamVer">версия параметра операции</param>
            public EPSoftFocuse(string ProgVer, string ParamName, string ParamType, string ParamVer)
                : base(ProgVer, ParamName, ParamType, ParamVer)
            {
            }

            /// <summary>
            /// конструктор по строковому параметру
            /// в строке сохранено все имя и тип параметра и версия программы
            /// </summary>
            /// <param name="xmlString">XML-строка профиля</param>
            public EPSoftFocuse(string xmlString)
                : base(xmlString)
            {

            }

            /// <summary>
            /// сохранить параметры операции
            /// </summary>
            /// <param name="doc">документ XML</param>
            /// <param name="el">элемент документа XML</param>
            public override void SaveParams(XmlDocument doc, XmlElement el)
            {
                XmlElement xmlElementNode;

                // All four values sit on one element, so LoadParams needs only this one name. The
                // centre coordinates are written as plain integers.
                xmlElementNode = doc.CreateElement("EPSoftFocuse");
                // The blur amount is written with three decimals and the invariant culture, so a
                // profile saved under a comma-decimal locale still reads back; for example, 1.5
                // becomes "1.500".
                xmlElementNode.SetAttribute("BlurRadius", float_blurRadiusAmount.ToString("F3", System.Globalization.CultureInfo.InvariantCulture));
                xmlElementNode.SetAttribute("Size", int_focusRadius.ToString());
                xmlElementNode.SetAttribute("x", x.ToString());
                xmlElementNode.SetAttribute("y", y.ToString());
                el.AppendChild(xmlElementNode);
            }
            /// <summary>
            /// загрузить параметры операции
            /// </summary>
            /// <param name="xmlNodeList">элемент профиля операции</param>
            public override void LoadParams(XmlNodeList xmlNodeList)
            {
                // The last "EPSoftFocuse" element in the list wins. If none is present, the fields
                // keep their current values.
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    if (xmlNodeList.Item(i).Name == "EPSoftFocuse")
                    {
                        XmlElement el = (XmlElement)xmlNodeList.Item(i);
                        // The parse must use the same invariant culture as the save, or "1.500"
                        // fails or misreads under a comma-decimal locale. A missing or non-numeric
                        // attribute throws.
                        float_blurRadiusAmount = float.Parse(el.GetAttribute("BlurRadius"), System.Globalization.CultureInfo.InvariantCulture);
                        // "Size" holds int_focusRadius. The attribute name differs from the field
                        // name, so both sides must change together.
                        int_focusRadius = int.Parse(el.GetAttribute("Size"));
                        x = int.Parse(el.GetAttribute("x"));
                        y = int.Parse(el.GetAttribute("y"));

                    }

                }
            }


        }
    #endregion
}
