using System.Windows.Forms;

namespace TapeLabelStudio.UIExtensions
{
    public static class CodePack
    {
        /// <summary>
        /// Shows progress (0 to 100, -1 clears it) on the form's taskbar button. This platform has
        /// no taskbar progress, so nothing visible happens.
        /// </summary>
        public static void SetTaskbarProgress(this Form form, int progress)
        {
        }
    }
}
