using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Windows.Forms;
using System.Web;
using Microsoft.VisualBasic;
using TapeLabels.Classes.TLSFiles;
using TapeLabels.Classes.TLSLTO;
using TapeLabels.Classes.TLSUI;
using TapeLabels.Classes;
using TapeLabels.Data;
using TapeLabels.Resources;
using XMLSettings;
using XMLLocalization;
using TapeLabels.PDF;
using LTFS_Change_Partition_Count;
using TapeLabels.Encoding;
using static LTFS_Change_Partition_Count.Deserializer;

namespace TapeLabels.Forms
{
    public partial class MainForm : TLSSubForm
    {
        /// <summary>
        /// Static, so one set of entries is shared by every MainForm instance and lives for the
        /// whole process. Nothing shown here adds to it or clears it.
        /// </summary>
        public static Dictionary<string, string> DebugLabels = new Dictionary<string, string>();
    }
}
