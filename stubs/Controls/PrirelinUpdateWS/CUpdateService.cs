// Stand-in (stubs/) for the update web service's client: SOAP 1.1 to the stub server.
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace Prirelin.EldaRo.Controls.PrirelinUpdateWS
{
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "CUpdateServiceSoap", Namespace = "http://tempuri.org/")]
    public class CUpdateService : SoapHttpClientProtocol
    {
        public CUpdateService()
        {
            this.Url = StubServer.Url("/ws/CUpdateService.asmx");
        }

        /// <summary>
        /// idata: sn, local code, user name (encrypted), password; querys: grade, subject, edition.
        /// Each row: author, book id, name, version name, price, remark, size, edition.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetBooks", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetBooks(string[] idata, string[] querys)
        {
            return (string[][])this.Invoke("GetBooks", new object[] { idata, querys })[0];
        }

        /// <summary>
        /// {code, package url format}: "1" bought, "0" not paid.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/BuyBook", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] BuyBook(string uname, string upwd, string sn, string lcode, string bookid)
        {
            return (string[])this.Invoke("BuyBook", new object[] { uname, upwd, sn, lcode, bookid })[0];
        }

        /// <summary>
        /// localBooks: "bookid:version". Rows: {code, message}, {school, sn, status}, then
        /// {"P", grade, subject, edition} for prepared books and {"U", bookid, name, version, url}
        /// for newer packages.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSysBaseData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetSysBaseData(string[] idata, string[] localBooks)
        {
            return (string[][])this.Invoke("GetSysBaseData", new object[] { idata, localBooks })[0];
        }

        /// <summary>
        /// Rows: module, type, action, message.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSysMessage", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[][] GetSysMessage(string[] idata)
        {
            return (string[][])this.Invoke("GetSysMessage", new object[] { idata })[0];
        }
    }
}
