/*
 * Holds fixed choices as small read-only records, each pairing one or two integers with a display
 * name and a description. Values are set once in a constructor and exposed through getters only.
 * ToString returns the name, so any code that formats an instance as text shows that name, such as
 * a Windows Forms list control's default display.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace EasyDigitalPhotoEditor
{
    /// <summary>
    /// Carries one integer with its name and description. No value is checked, so a null name is
    /// stored as given.
    /// </summary>
    public class ResampleType
    {
        private int value1;
        private string strNameOfAspectRatio;
        private string strDescription;

        public ResampleType(int in_value1, string in_strNameOfAspectRatio, string in_strDescription)
        {
            value1 = in_value1;
            strNameOfAspectRatio = in_strNameOfAspectRatio;
            strDescription = in_strDescription;
        }
        public string NameOfAspectRatio
        {
            get { return strNameOfAspectRatio; }
        }
        public string Description
        {
            get { return strDescription; }
        }

        
        public int VALUE1
        {
            get { return value1; }
        }
        public override string ToString()
        {
            return strNameOfAspectRatio;
        }

    }

    /// <summary>
    /// Same shape as ResampleType but with two integers. The code gives VALUE1 and VALUE2 no
    /// meaning or order, so callers decide what each holds.
    /// </summary>
    public class AspectValueElement
    {
        private int value1;
        private int value2;
        private string strNameOfAspectRatio;
        private string strDescription;

        public AspectValueElement(int in_value1, int in_value2, string in_strNameOfAspectRatio, string in_strDescription)
        {
            value1 = in_value1;
            value2 = in_value2;
            strNameOfAspectRatio = in_strNameOfAspectRatio;
            strDescription = in_strDescription;
        }
        public string NameOfAspectRatio
        {
            get { return strNameOfAspectRatio; }
        }
        public string Description
        {
            get { return strDescription; }
        }
        public int VALUE2
        {
            get { return value2; }
        }
        public int VALUE1
        {
            get { return value1; }
        }
        /// <summary>
        /// Only the name is returned, so two elements with equal names but different values look
        /// identical as text.
        /// </summary>
        public override string ToString()
        {
            return strNameOfAspectRatio;
        }
    }
}
