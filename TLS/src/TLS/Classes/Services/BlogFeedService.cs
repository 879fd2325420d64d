/*
 * Downloads a blog RSS feed over HTTP using the user's proxy settings and turns each item element
 * into a BlogFeedItem with its title, link and publication date. It requests a feed for the
 * current UI language first and falls back to the language-neutral feed when that request returns
 * 404 or the XML cannot be parsed. GetFeed sorts the items newest first, keeps five, and turns any
 * failure into an empty list.
 */
using NLog;
using System;
using System.Net;
using System.Net.Http;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Xml.Linq;


namespace TLS.Classes.Services
{
    public static class BlogFeedService
    {
        static async Task<string> GetFeedString(string url)
        {
            return await TLS.Classes.CommonFunctions.SimpleHttpGet(url, Statics.UserSettings.ProxyServerSettings, null);
        }

        public static string XElementToString(XElement xElement, string itemname)
        {
            // Only direct children are searched, and the name match ignores case, so "pubdate"
            // also finds "pubDate". A missing element yields an empty string rather than null.
            var item = xElement.Elements().FirstOrDefault(elem => elem.Name.ToString().Equals(itemname, StringComparison.OrdinalIgnoreCase));
            return item == null ? string.Empty : item.Value;
        }

        public static DateTime? ParsePubDate(string pubdate)
        {
            try
            {
                // The invariant culture is tried first, then the current culture. If both fail,
                // the result is null instead of an exception.
                return DateTime.Parse(pubdate, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                try
                {
                    return DateTime.Parse(pubdate);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        static IEnumerable<BlogFeedItem> GetSyndicationFeed(string feed)
        {
            // A null result here makes the sort in GetFeed throw, and that exception ends in an
            // empty list.
            if (string.IsNullOrEmpty(feed))
            {
                return null;
            }

            using (var reader = new StringReader(feed))
            {
                // Unlike the child lookup, this descendant name match is case-sensitive.
                var xelements = XDocument.Load(reader).Descendants("item");

                // Select is lazy, but the document is fully loaded before the reader is disposed.
                return xelements.Select(item => new BlogFeedItem(XElementToString(item, "title"),
                                                                 XElementToString(item, "link"),
                                                                 ParsePubDate(XElementToString(item, "pubdate"))));
            }
        }

        static async Task<IEnumerable<BlogFeedItem>> GetSyndicationFeed()
        {
            // For language code "de" the path becomes "de/category/blog/feed/". The fallback URL
            // drops that segment.
            var feedUrl = string.Format("https://www.vendor-site.example/{0}category/blog/feed/", TLS.Classes.Localization.Language.Instance.CurrenTranslation.Iso6391Code + "/");
            var fallbackFeedUrl = string.Format("https://www.vendor-site.example/{0}category/blog/feed/", string.Empty);
            try
            {
                return GetSyndicationFeed(await GetFeedString(feedUrl));
            }
            catch (WebException err)
            {
                LogService.Log(LogLevel.Debug, err);
                var response = err.Response as HttpWebResponse;
                // Only 404 triggers the fallback; other statuses fall through to the null return.
                if (response != null && response.StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    return GetSyndicationFeed(await GetFeedString(fallbackFeedUrl));
                }
            }
            catch (System.Xml.XmlException err)
            {
                LogService.Log(LogLevel.Debug, err);
                // Errors from the fallback request are not caught here and propagate to GetFeed.
                return GetSyndicationFeed(await GetFeedString(fallbackFeedUrl));
            }
            catch (System.Net.Http.HttpRequestException err)
            {
                LogService.Log(LogLevel.Debug, err);
                if (err.StatusCode == System.Net.HttpStatusCode.NotFound)
                {
                    return GetSyndicationFeed(await GetFeedString(fallbackFeedUrl));
                }
            }

            return null;
        }

        public static async Task<IEnumerable<BlogFeedItem>> GetFeed()
        {
            try
            {
                var feed = await GetSyndicationFeed();
                // Items with a null Published date sort last, because null compares lowest.
                var results = feed.OrderByDescending(item => item.Published);
                return results.Take(5);
            }
            catch (Exception err)
            {
                LogService.Log(LogLevel.Error, err);
                return new List<BlogFeedItem>();
            }
        }
    }
}
