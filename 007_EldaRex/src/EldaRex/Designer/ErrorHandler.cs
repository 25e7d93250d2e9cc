/*
 * Turns an exception into an ErrorDetails record and can show it in an error message box.
 * HandleException starts from the exception's message, then adjusts it for socket inner exceptions
 * and web exceptions, and for SOAP faults reads the number, message and source out of the fault's
 * detail XML. The ShowErrorMessage overload that takes an exception appends that record to the
 * caller's text.
 */
using System;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Windows.Forms;

namespace EldaRex.Designer
{
	public static class ErrorHandler
	{

		public class ErrorDetails
		{
			public string Number;
			public string Source;
			public string Message;
			public string Code;

			/// <summary>
			/// Only Message and Code are shown, so Number and Source never reach the dialog; a null
			/// Code still adds an empty line.
			/// </summary>
			public override string ToString()
			{
				StringBuilder str = new StringBuilder();
				str.AppendLine(Message);
				str.AppendLine(Code);

				return str.ToString();
			}
		}

		public static ErrorDetails HandleException(Exception ex)
		{
			ErrorDetails errObject = new ErrorDetails();
			errObject.Message = ex.Message;

			if (ex.InnerException != null && ex.InnerException is System.Net.Sockets.SocketException)
			{
				errObject.Message = ex.Message + "\n" + ex.InnerException.Message;
			}

			// This check runs after the socket one and replaces the whole message, so the inner
			// socket text is dropped when both apply.
			if (ex is System.Net.WebException)
			{
				errObject.Message = "Connection error " + ex.Message;
			}
			if (ex is System.Web.Services.Protocols.SoapException)
			{
				// Expects the detail to hold an Error element in the repository service namespace
				// with ErrorNumber, ErrorMessage and ErrorSource children; a missing node makes
				// SelectSingleNode return null and lands in the catch.
				try
				{
					System.Web.Services.Protocols.SoapException soapExcptn = (System.Web.Services.Protocols.SoapException)ex;
					errObject.Code = soapExcptn.Code.ToString();
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(soapExcptn.Detail.OuterXml);
					XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
					nsManager.AddNamespace("errorNS", "http://tempuri.org/RepositoryService");
					XmlNode errorNode = doc.DocumentElement.SelectSingleNode("errorNS:Error", nsManager);
					errObject.Number = errorNode.SelectSingleNode("errorNS:ErrorNumber", nsManager).InnerText;
					errObject.Message = errorNode.SelectSingleNode("errorNS:ErrorMessage", nsManager).InnerText;
					errObject.Source = errorNode.SelectSingleNode("errorNS:ErrorSource", nsManager).InnerText;

				}
				// Incase the xml structure of the document above is not
				// in the expected format
				catch
				{
					// Code and Number may already be set from the fault when this fallback runs.
					errObject.Message = ex.Message;
				}
			}

			return errObject;
		}

		public static void ShowErrorMessage(string caption, string text)
		{
			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static void ShowErrorMessage(string caption, string text, Exception ex)
		{
			ErrorDetails details = HandleException(ex);
			// Example: text "Save failed" with a SOAP fault gives "Save failed", then the fault
			// message, then the fault code.
			text = text + "\n" + details.ToString();

			MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
