namespace TLS.Classes
{
  /// <summary>
  /// One item of the blog feed shown on the welcome page.
  /// </summary>
  public class BlogFeedItem
  {
    public BlogFeedItem(string title, string link, DateTime? published)
    {
      Title = title;
      Link = link;
      Published = published;
    }

    public string Title { get; }
    public string Link { get; }
    public DateTime? Published { get; }
  }
}
