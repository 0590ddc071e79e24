/*
 * Tests RssReader in Ixsator.net by writing feeds to temporary files and reading them through file
 * URLs. CreateHtml takes the %Items% page template and the per-item body template with %Link% and
 * %Title%, and fills them in here. The failure test checks that an unreadable feed is reported in
 * ErrorMessage.
 */
using System;
using System.IO;
using Ixsator.net;
using Xunit;

namespace GolfStatPro.Tests
{
    // Mono's WebBrowser gives no DocumentText back, so HomepageNews' templates are used here as
    // HomepageNews.LoadNewsRSS passes them.
    public class NewsTests
    {
        /// <summary>
        /// %Items% in the page template is replaced by the joined item bodies.
        /// </summary>
        private const string Pre = "<head><title>News</title></head>%Items%";
        private const string Body = "<div style=\"margin:5px;\"><a href=\"%Link%\" target=\"_blank\">%Title%</a></div>";

        private static string WriteFile(string text)
        {
            // A GUID in the name keeps files from different tests apart. AbsoluteUri turns the
            // path into a file URL that GetFeed accepts.
            string path = Path.Combine(Path.GetTempPath(), "newstests-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, text);
            return new Uri(path).AbsoluteUri;
        }

        [Fact]
        public void FeedItemsFillTheNewsPageTemplatesUpToTheNumberShown()
        {
            string url = WriteFile("<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Golf</title>" +
                "<item><title>Open &amp; Masters</title><link>http://example.org/1</link><description>d</description></item>" +
                "<item><title>Second</title><link>http://example.org/2?a=1&amp;b=2</link></item>" +
                "<item><title>Third</title><link>http://example.org/3</link></item></channel></rss>");

            RssFeed feed = RssReader.GetFeed(url);
            Assert.Equal("", feed.ErrorMessage);
            // The last argument limits the output to two items, so the third item is dropped.
            string html = RssReader.CreateHtml(feed, Pre, Body, "", 2);

            // Ampersands escaped in the feed come out escaped again in the HTML. The description
            // is not used, since the body template has no field for it.
            Assert.Equal("<head><title>News</title></head>" +
                "<div style=\"margin:5px;\"><a href=\"http://example.org/1\" target=\"_blank\">Open &amp; Masters</a></div>" +
                "<div style=\"margin:5px;\"><a href=\"http://example.org/2?a=1&amp;b=2\" target=\"_blank\">Second</a></div>", html);
        }

        [Fact]
        public void AFeedThatCannotBeReadGivesAnErrorMessageWithoutThrowing()
        {
            string missing = new Uri(Path.Combine(Path.GetTempPath(), "no-such-feed-" + Guid.NewGuid().ToString("N") + ".xml")).AbsoluteUri;
            string notRss = WriteFile("<html><body>Not a feed</body></html>");
            string broken = WriteFile("<rss version=\"2.0\"><channel><item>");

            // A missing file, an HTML page and truncated RSS each return a feed with a non-empty
            // ErrorMessage rather than throwing.
            foreach (string url in new[] { missing, notRss, broken })
                Assert.NotEqual("", RssReader.GetFeed(url).ErrorMessage);
        }
    }
}
