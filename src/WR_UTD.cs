using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.Xml.Serialization;

// Cliente SOAP del proveedor UTD (PagoServicio_UTD). Contrato, sacado solo del codigo que lo llama:
//   Url           : appSettings "NS_BELRELOR_WR_UTD_Service" (la llamada no pone Url).
//   XML namespace : http://tempuri.org/   (metodos y tipos)
//   SOAPAction    : "http://tempuri.org/" + nombre del metodo, p.ej. "http://tempuri.org/Login"
//   Estilo        : SOAP 1.1 document/literal, wrapped (elemento <Metodo>, respuesta <MetodoResponse><MetodoResult>)
//   Sesion        : Login deja una cookie de sesion; las llamadas siguientes la mandan (CookieContainer).
//   Metodos:
//     Response                   Login(string userName, string password, string apiAccount)
//     BalanceResponse            GetBalance()
//     TransactionResult          Buy(string reference, string extraData, string product, string amount, string contract)
//     TransactionResult          BuyPaquetico(string reference, string extraData, string product, string amount, string contract, string packageId)
//     PaqueticoResult            GetPaquetico(string contract, int carrierId)
//     AccountTransactionResponse QueryTransactionsByReference(string reference)
//     Result                     ValidateProviderProduct(string product)
//     Response                   VoidByReference(string reference, string voidReference, string amount, string contract)
//   Tipos (Code "00" = exito):
//     Response, Result            : Code, Message (string)
//     BalanceResponse             : Code, Message (string), Balance (decimal)
//     TransactionResult           : Code, Message, AuthorizationNumber, TransactionId (string)
//     PaqueticoResult             : Code, Message (string), ListaPaqueteData (PaqueteData[])
//     PaqueteData                 : IdOferta, Desripcion, Precio (string)
//     AccountTransactionResponse  : Code, Message (string), AccountTransactions (AccountTransaction[])
//     AccountTransaction          : Id (long), TransationTypeId (int), AuthorizationNumber (string)
//   Los arreglos van como <ListaPaqueteData><PaqueteData>..</PaqueteData></ListaPaqueteData>.
//   amount es texto (p.ej. "150.00").
namespace NS_BELRELOR.WR_UTD
{
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class Service : SoapHttpClientProtocol
    {
        public Service()
        {
            this.Url = TELVADEX.CNL_DB.aa_AppSettings["NS_BELRELOR_WR_UTD_Service"];
        }

        [SoapDocumentMethod("http://tempuri.org/Login", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Response Login(string userName, string password, string apiAccount)
        {
            object[] results = this.Invoke("Login", new object[] { userName, password, apiAccount });
            return ((Response)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetBalance", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BalanceResponse GetBalance()
        {
            object[] results = this.Invoke("GetBalance", new object[0]);
            return ((BalanceResponse)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/Buy", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TransactionResult Buy(string reference, string extraData, string product, string amount, string contract)
        {
            object[] results = this.Invoke("Buy", new object[] { reference, extraData, product, amount, contract });
            return ((TransactionResult)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/BuyPaquetico", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TransactionResult BuyPaquetico(string reference, string extraData, string product, string amount, string contract, string packageId)
        {
            object[] results = this.Invoke("BuyPaquetico", new object[] { reference, extraData, product, amount, contract, packageId });
            return ((TransactionResult)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetPaquetico", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public PaqueticoResult GetPaquetico(string contract, int carrierId)
        {
            object[] results = this.Invoke("GetPaquetico", new object[] { contract, carrierId });
            return ((PaqueticoResult)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/QueryTransactionsByReference", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public AccountTransactionResponse QueryTransactionsByReference(string reference)
        {
            object[] results = this.Invoke("QueryTransactionsByReference", new object[] { reference });
            return ((AccountTransactionResponse)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/ValidateProviderProduct", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Result ValidateProviderProduct(string product)
        {
            object[] results = this.Invoke("ValidateProviderProduct", new object[] { product });
            return ((Result)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/VoidByReference", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Response VoidByReference(string reference, string voidReference, string amount, string contract)
        {
            object[] results = this.Invoke("VoidByReference", new object[] { reference, voidReference, amount, contract });
            return ((Response)(results[0]));
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Response
    {
        public string Code;
        public string Message;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class Result
    {
        public string Code;
        public string Message;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class BalanceResponse
    {
        public string Code;
        public string Message;
        public decimal Balance;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class TransactionResult
    {
        public string Code;
        public string Message;
        public string AuthorizationNumber;
        public string TransactionId;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class PaqueticoResult
    {
        public string Code;
        public string Message;
        public PaqueteData[] ListaPaqueteData;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class PaqueteData
    {
        public string IdOferta;
        public string Desripcion;
        public string Precio;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AccountTransactionResponse
    {
        public string Code;
        public string Message;
        public AccountTransaction[] AccountTransactions;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AccountTransaction
    {
        public long Id;
        public int TransationTypeId;
        public string AuthorizationNumber;
    }
}
