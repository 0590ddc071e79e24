/*
 * Shows an RSS news feed in a borderless form. The constructor puts a loading page in the embedded
 * browser and starts a background thread that fetches the feed. That thread turns the feed into
 * HTML, or into an error page when the feed reports an error or throws, and passes it to ShowNews,
 * which posts the assignment to the UI thread through the captured synchronization context.
 * Clicked links are not followed in place: absolute http and https links are started as a process,
 * and every navigation is cancelled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Net.Sockets;



using GolfStatPro;
using Ixsator.net;

namespace GolfStatPro
{
	public class HomepageNews : System.Windows.Forms.Form
	{
		System.Windows.Forms.WebBrowser latestNewsBrowser;

		private EnhancedLabel lblHeading;
		private string FeedURL = null;
		private string Title = null;
		/// <summary>
		/// Upper bound on feed items, passed to RssReader.CreateHtml.
		/// </summary>
		private int NumItems;
		private System.Threading.Thread golfNewsThread;
		// The feed is read on golfNewsThread; the browser is set on the thread that made it.
		private SynchronizationContext uiContext;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public HomepageNews(string title, string rssFeed, int numItemsToDisplay)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Title = title;
			FeedURL = rssFeed;
			NumItems = numItemsToDisplay;

			lblHeading.Text = Title;

			// The stylesheet is referenced by an absolute path built from the process's current
			// directory, so homepage.css must sit in whatever directory is current when the form
			// is built.
			string cssFile=System.IO.Directory.GetCurrentDirectory();
			cssFile += @"\homepage.css";
			string tmpString = "<head><LINK REL=StyleSheet HREF=\""+cssFile+"\" TYPE=\"text/css\" MEDIA=screen><title>"+Title+"</title></head><br/><center><b>Loading...</b></center>";
			latestNewsBrowser.DocumentText = tmpString;

			// Created on the constructor's thread before the worker starts, so uiContext is
			// already set when LoadNewsRSS calls ShowNews.
			uiContext = new WindowsFormsSynchronizationContext();
			golfNewsThread = new Thread(new ThreadStart(LoadNewsRSS));
			golfNewsThread.Start();
		}

		~HomepageNews()
		{
			if(golfNewsThread.ThreadState == System.Threading.ThreadState.Running)
			{
				golfNewsThread.Suspend();
			}
		}
		private void latestNewsBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
		{
			// Null, relative and non-http(s) URLs skip the process start but are still cancelled
			// below.
			if(e.Url != null && e.Url.IsAbsoluteUri &&
				(e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps))
			{
				Process ps = new Process();
				// The URL itself is the process file name, so the system's handler for that scheme
				// opens it.
				ps.StartInfo.FileName= e.Url.AbsoluteUri;
				ps.Start();
			}
			e.Cancel=true;
		}

		private void HomepageNews_MouseHover(object sender, System.EventArgs e)
		{
			GolfEvents.DisplayHelpEventArgs args = new GolfEvents.DisplayHelpEventArgs();
			
			args.helpFile = "Homepage.htm";

			GolfEvents.OnDisplayHelpEvent(this, args);
		}

		private void LoadNewsRSS()
		{
			string cssFile=System.IO.Directory.GetCurrentDirectory();
			cssFile += @"\homepage.css";
			try
			{
				RssFeed feed = RssReader.GetFeed(FeedURL);
				// A null or empty ErrorMessage counts as success; anything else yields the error
				// page.
				if(feed.ErrorMessage==null || feed.ErrorMessage=="")
				{
					// %Items% in this page template and %Link% and %Title% in the per-item
					// template are placeholders passed to RssReader.CreateHtml together with
					// NumItems.
					string pre = "<head><LINK REL=StyleSheet HREF=\""+cssFile+"\" TYPE=\"text/css\" MEDIA=screen><title>"+Title+"</title></head>%Items%";
 			
					string body  = "<div style=\"margin:5px;\"><a href=\"%Link%\" target=\"_blank\">%Title%</a></div>";

					string html = RssReader.CreateHtml(feed, pre, body, "", NumItems);

					// Removes every occurrence of this prefix from the generated HTML, item titles
					// included.
					html=html.Replace("Latest News - ","");

					ShowNews(html);
				}
				else
				{
					string tmpString = "<head><LINK REL=StyleSheet HREF=\""+cssFile+"\" TYPE=\"text/css\" MEDIA=screen><title>"+Title+"</title></head><br/><center><b>Unable to connect to news source.</b></center>";
					ShowNews(tmpString);
				}
                // Reached only when nothing throws, after either the news page or the error page
                // has been posted; the catch path does not attach this handler.
                latestNewsBrowser.Navigating += new  WebBrowserNavigatingEventHandler(latestNewsBrowser_Navigating);
			} 
			catch
			{
				string tmpString = "<head><LINK REL=StyleSheet HREF=\""+cssFile+"\" TYPE=\"text/css\" MEDIA=screen><title>"+Title+"</title></head><br/><center><b>Unable to connect to news source.</b></center>";
				ShowNews(tmpString);
			}
		}

		private void ShowNews(string html)
		{
			// Post queues the delegate and returns at once; html is captured by the closure, so
			// the string built on the worker thread is the one assigned.
			uiContext.Post(delegate { latestNewsBrowser.DocumentText = html; }, null);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblHeading = new GolfStatPro.EnhancedLabel();
            this.latestNewsBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeading.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.BackGroundColour = System.Drawing.Color.Red;
            this.lblHeading.CurveWidthRatio = 80;
            this.lblHeading.ForeColor = System.Drawing.Color.Yellow;
            this.lblHeading.Location = new System.Drawing.Point(12, 9);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(318, 22);
            this.lblHeading.TabIndex = 1;
            this.lblHeading.Text = "News";
            this.lblHeading.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // latestNewsBrowser
            // 
            this.latestNewsBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.latestNewsBrowser.Location = new System.Drawing.Point(0, 26);
            this.latestNewsBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.latestNewsBrowser.Name = "latestNewsBrowser";
            this.latestNewsBrowser.ScrollBarsEnabled = false;
            this.latestNewsBrowser.Size = new System.Drawing.Size(341, 343);
            this.latestNewsBrowser.TabIndex = 4;
            // 
            // HomepageNews
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 370);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.latestNewsBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "HomepageNews";
            this.Text = "HomepageNews";
            this.MouseHover += new System.EventHandler(this.HomepageNews_MouseHover);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
