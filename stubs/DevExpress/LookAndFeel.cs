// Stand-in for the DevExpress library (DevExpress.LookAndFeel), written from the project's
// callers; it keeps only the members they call. Not DevExpress code. Skins are not drawn: the
// look-and-feel settings are only held.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle
    {
        Default = 0,
        Flat = 1
    }

    /// <summary>Look-and-feel settings of one control (or of the application); values are held.</summary>
    public class UserLookAndFeel
    {
        public UserLookAndFeel()
        {
            UseDefaultLookAndFeel = true;
        }

        public string SkinName { get; set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
    }

    /// <summary>Designer component carrying the application-wide look and feel.</summary>
    public class DefaultLookAndFeel : Component
    {
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();

        public DefaultLookAndFeel(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }
    }
}
