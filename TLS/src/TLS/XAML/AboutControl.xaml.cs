/*
 * User control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace TLS.XAML
{
    public partial class AboutControl : UserControl
    {
        public AboutControl()
        {
            InitializeComponent();
        }
    }
}
