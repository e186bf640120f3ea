// Stand-in (stubs/) for the upload record web service's client: SOAP 1.1 to the stub server.
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Prirelin.EldaRo.Controls.DBService
{
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "UploadServiceSoap", Namespace = "http://tempuri.org/")]
    public class UploadService : SoapHttpClientProtocol
    {
        public UploadService()
        {
            this.Url = StubServer.Url("/ws/UploadService.asmx");
        }

        /// <summary>
        /// Subject, book and grade of the sample courseware the file was made from.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSBG", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] GetSBG(string fileName)
        {
            return (string[])this.Invoke("GetSBG", new object[] { fileName })[0];
        }

        /// <summary>
        /// Records an upload: real name, title, subject, book, grade, user, time, category, remark.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/Insert", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool Insert(string[] info)
        {
            return (bool)this.Invoke("Insert", new object[] { info })[0];
        }
    }
}
