// Stand-in for the DevExpress library (DevExpress.XtraEditors, .Controls, .Repository), written
// from the project's callers; it keeps only the members they call. Not DevExpress code.
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>A captioned group box; the caption appearance is only held.</summary>
    public class GroupControl : GroupBox
    {
        private readonly AppearanceObject appearanceCaption = new AppearanceObject();

        public AppearanceObject AppearanceCaption
        {
            get { return appearanceCaption; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default = 0,
        NoBorder = 1
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Editor settings of a grid column; the appearances are only held.</summary>
    public class RepositoryItem
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly AppearanceObject appearanceFocused = new AppearanceObject();

        public AppearanceObject Appearance
        {
            get { return appearance; }
        }

        public AppearanceObject AppearanceFocused
        {
            get { return appearanceFocused; }
        }
    }
}
