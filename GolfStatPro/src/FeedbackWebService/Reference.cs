namespace GolfStatPro.FeedbackWebService {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void CreateCustomerCommentCompletedEventHandler(object sender, CreateCustomerCommentCompletedEventArgs e);
}
