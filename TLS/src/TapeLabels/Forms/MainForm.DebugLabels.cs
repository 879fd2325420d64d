/*
 * Adds one static string-to-string dictionary to the main form; every instance shares it, and it
 * starts empty.
 */
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Windows.Forms;
using System.Web;
using Microsoft.VisualBasic;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Classes;
using XMLSettings;
using XMLLocalization;

namespace TapeLabels.Forms
{
    public partial class MainForm : TLSSubForm
    {
        public static Dictionary<string, string> DebugLabels = new Dictionary<string, string>();
    }
}
