/*
 * Plain settings record for one welcome-page card: its size, visibility, position and control type
 * name.
 */
using System.Windows;

namespace TLS.Classes.ViewModels.WelcomePage
{
    public class WelcomePageItemSetting
    {
        public WelcomePageCardSize Size { get; set; }

        public Visibility Visibility { get; set; }

        public int Order { get; set; }

        public string ItemType { get; set; }
    }
}
