// SKELETON (issue 3)
using System;

namespace Ixsator.net
{
    public class RssReaderErrorEventArgs : EventArgs { }
    public class RssFeed { public string ErrorMessage = ""; }
    public class RssReader
    {
        public static RssFeed GetFeed(string url) { throw new NotImplementedException(); }
        public static string CreateHtml(RssFeed feed, string template, string itemTemplate, string separator, int maxItems) { throw new NotImplementedException(); }
    }
}
