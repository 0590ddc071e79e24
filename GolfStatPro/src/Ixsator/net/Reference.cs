namespace Ixsator.net {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    /// <remarks/>
    public delegate void RssReaderErrorEventHandler(object sender, RssReaderErrorEventArgs e);
}
