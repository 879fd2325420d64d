/*
 * Holds fixed branding constants and merges a light-theme XAML resource dictionary into the
 * running WPF application's resources.
 */
using System;
using System.Windows;

namespace TLS.Classes
{
    public static class Flavor
    {
        public const string FlavorId = "TLS";
        public const string Website = "https://www.vendor.example";
        public const string WebsiteLabel = "https://www.vendor.example";
        /// <summary>
        /// The {0} placeholder must be filled, for example with string.Format, before this is used
        /// as a URL.
        /// </summary>
        public const string FeedUrl = "https://www.vendor.example/{0}category/blog/feed/";
        public const string Name = "Tape Label Studio";


        public const int SplashScreenTitleFontSize = 60;

        public static void AddStyle()
        {
            // Needs Application.Current to exist, so call this after the WPF application starts.
            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("pack://application:,,,/Tape Label Studio;component/XAML/Flavors/TLS.Light.xaml", UriKind.Absolute) });
        }
    }
}
