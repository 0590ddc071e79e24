// Stand-in for Ixsator.net, the RSS reader the news page (HomepageNews) uses, which cannot be had.
// A small working replacement written from its callers: RssReader.GetFeed reads the items of an
// RSS 2.0 feed from an http, https or file URL, and RssReader.CreateHtml puts them into HTML
// templates. src/Ixsator/net/Reference.cs names RssReaderErrorEventArgs.
using System;
using System.Collections;
using System.Net;
using System.Xml;

namespace Ixsator.net
{
	public class RssReaderErrorEventArgs : EventArgs { }

	public class RssItem
	{
		public string Title = "";
		public string Link = "";
		public string Description = "";
	}

	public class RssFeed
	{
		/// <summary>
		/// Empty when the feed was read; otherwise says why it could not be.
		/// </summary>
		public string ErrorMessage = "";
		public ArrayList Items = new ArrayList();
	}

	public class RssReader
	{
		/// <summary>
		/// Fetches and reads the feed; it never throws, a failure is told in ErrorMessage.
		/// </summary>
		public static RssFeed GetFeed(string url)
		{
			RssFeed feed = new RssFeed();
			try
			{
				XmlDocument document = new XmlDocument();
				document.Load(url);
				XmlNode channel = document.SelectSingleNode("/rss/channel");
				if (channel == null)
				{
					feed.ErrorMessage = "The document at " + url + " is not an RSS 2.0 feed.";
					return feed;
				}
				foreach (XmlNode node in channel.SelectNodes("item"))
				{
					RssItem item = new RssItem();
					item.Title = ChildText(node, "title");
					item.Link = ChildText(node, "link");
					item.Description = ChildText(node, "description");
					feed.Items.Add(item);
				}
			}
			catch (Exception e)
			{
				feed.ErrorMessage = "Unable to read the feed " + url + ": " + e.Message;
			}
			return feed;
		}

		private static string ChildText(XmlNode node, string name)
		{
			XmlNode child = node.SelectSingleNode(name);
			return child == null ? "" : child.InnerText.Trim();
		}

		/// <summary>
		/// Puts up to maxItems items, each from itemTemplate with %Title%, %Link% and %Description%
		/// filled in and joined by the separator, into the template in place of %Items%. Title and
		/// link are text and are HTML-encoded; the description of an RSS item is HTML already.
		/// </summary>
		public static string CreateHtml(RssFeed feed, string template, string itemTemplate, string separator, int maxItems)
		{
			string items = "";
			for (int i = 0; i < feed.Items.Count && i < maxItems; i++)
			{
				RssItem item = (RssItem)feed.Items[i];
				if (i > 0)
					items += separator;
				items += itemTemplate.Replace("%Title%", WebUtility.HtmlEncode(item.Title))
					.Replace("%Link%", WebUtility.HtmlEncode(item.Link))
					.Replace("%Description%", item.Description);
			}
			return template.Replace("%Items%", items);
		}
	}
}
