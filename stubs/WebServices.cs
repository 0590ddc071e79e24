// Stand-ins for the program's two web services, whose servers cannot be had.
// ActivationWebService.Activation stands for the product activation service, a licence server: this
// stand-in refuses every activation, so no licence can be gained through it. The event-args types
// are those the delegates in ActivationWebService/Reference.cs and FeedbackWebService/Reference.cs
// name, as the web-service proxy generator writes them.
using System;
using System.ComponentModel;
using System.Net;

namespace GolfStatPro.ActivationWebService
{
	public class Activation
	{
		public IWebProxy Proxy { get; set; }

		/// <summary>
		/// Always refuses: the answer contains "Error", which CopyProtection.RegisterApplication
		/// takes as a failed activation.
		/// </summary>
		public string ActivateProduct(string appGUID, string version, string machineID, string productKey)
		{
			return "Error: product activation is not available. The activation service cannot be reached.";
		}
	}

	public class ActivateProductCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal ActivateProductCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			get
			{
				RaiseExceptionIfNecessary();
				return (string)results[0];
			}
		}
	}
}

namespace GolfStatPro.FeedbackWebService
{
	public class CreateCustomerCommentCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		internal CreateCustomerCommentCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
			: base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			get
			{
				RaiseExceptionIfNecessary();
				return (string)results[0];
			}
		}
	}
}
