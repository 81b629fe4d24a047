using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace EasyDigitalPhotoEditor.LocalComponents
{
    /// <summary>
    /// Default Tip Postion
    /// </summary>
    public enum TipPosition
    {
        /// <summary>
        /// Default: Tip is automatically positioned
        /// </summary>
        AutoPosition = 0,
        /// <summary>
        /// Left Aligns Tip with Top Edge of target Control/Rectangle
        /// </summary>
        TopLeft = 1,
        /// <summary>
        /// Centers Tip Horizontally with Top Edge of target Control/Rectangle
        /// </summary>
        TopCenter = 2,
        /// <summary>
        /// Right Aligns Tip with Top Edge of target Control/Rectangle
        /// </summary>
        TopRight = 3,
        /// <summary>
        /// Aligns Tip Horizontally with Right Edge of target Control/Rectangle and Centers Vertically
        /// </summary>
        RightCenter = 4,
        /// <summary>
        /// Right Aligns Tip with Bottom Edge of target Control/Rectangle
        /// </summary>
        BottomRight = 5,
        /// <summary>
        /// Centers Tip Horizontally with Bottom Edge of target Control/Rectangle
        /// </summary>
        BottomCenter = 6,
        /// <summary>
        /// Left Aligns Tip with Bottom Edge of target Control/Rectangle
        /// </summary>
        BottomLeft = 7,
        /// <summary>
        /// Aligns Tip Horizontally with Left Edge of target Control/Rectangle and Centers Vertically
        /// </summary>
        LeftCenter = 8
    }

    /// <summary>
    /// Default Tip Style
    /// </summary>
    public enum TipStyle
    {
        /// <summary>
        /// Values are implicit, 0 for Default through 6 for OwnerDrawn, so inserting a member
        /// renumbers every one after it.
        /// </summary>
        Default,
        Solid,
        Gradient,
        Mirror,
        Glass,
        Graphical,
        /// <summary>
        /// Advanced hides OwnerDrawn from the editor's member list unless advanced members are
        /// shown.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        OwnerDrawn
    }

    public enum FadeStyle
    {
        Default = 0,
        Phaser = 1,
        Pulse = 2
    }

    public enum GradientStyle
    {
        LinearVertical = 0,
        LinearHorizontal = 1,
        BackwardDiagonal = 2,
        ForwardDiagonal = 3,
        HorizontalTube = 4,
        VerticalTube = 5,
        FloatingBoxed = 6,
        BlendTriangular = 7,
        SigmaBellShape = 8
    }

    public enum OsIcon
    {
        /// <summary>
        /// None is 0 and every other value is an explicit fixed number; they must not be
        /// renumbered.
        /// </summary>
        None = 0,
        SecurityLarge = 32518,
        FileLarge = 32512,
        InfoLarge = 32516,
        WarningLarge = 32515,
        ErrorLarge = 32513,
        HelpLarge = 32514
    }

    /// <summary>
    /// The base type is uint because 0x80000000 is outside int range. Each flag is a single bit, so
    /// they combine with |.
    /// </summary>
    internal enum TRACKMOUSEEVENT_FLAGS : uint
    {
        TME_HOVER = 0x00000001,
        TME_LEAVE = 0x00000002,
        TME_QUERY = 0x40000000,
        TME_CANCEL = 0x80000000
    }
}
