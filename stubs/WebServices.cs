// SKELETON (issue 3)
using System;
using System.ComponentModel;
using System.Net;

namespace GolfStatPro.ActivationWebService
{
    public class Activation
    {
        public IWebProxy Proxy { get; set; }
        public string ActivateProduct(string appGUID, string version, string machineID, string productKey) { throw new NotImplementedException(); }
    }
    public class ActivateProductCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ActivateProductCompletedEventArgs() : base(null, false, null) { }
    }
}
namespace GolfStatPro.FeedbackWebService
{
    public class CreateCustomerCommentCompletedEventArgs : AsyncCompletedEventArgs
    {
        public CreateCustomerCommentCompletedEventArgs() : base(null, false, null) { }
    }
}
