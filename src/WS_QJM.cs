using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;

// Cliente SOAP del servidor de otro consorcio, que es este mismo servicio (TELREVIO.WSNL,
// src/TELREVIO/WSNL.asmx.cs). Lo usa CNL_WS.Ejecuta_WS_CMD / Ejecuta_WS_CMD_Chequeo, que le
// ponen Url y Timeout antes de cada llamada.
//   XML namespace : http://localhost/sys_BELRELOR/WEB_BELRELOR
//   SOAPAction    : http://localhost/sys_BELRELOR/WEB_BELRELOR/RecibeCMD
//   Metodo        : string RecibeCMD(string ID)   (document/literal, wrapped; respuesta RecibeCMDResult)
namespace NS_BELRELOR.WS_QJM
{
    [WebServiceBinding(Name = "WSNLSoap", Namespace = "http://localhost/sys_BELRELOR/WEB_BELRELOR")]
    public partial class WSNL : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://localhost/sys_BELRELOR/WEB_BELRELOR/RecibeCMD",
            RequestNamespace = "http://localhost/sys_BELRELOR/WEB_BELRELOR",
            ResponseNamespace = "http://localhost/sys_BELRELOR/WEB_BELRELOR",
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string RecibeCMD(string ID)
        {
            object[] results = this.Invoke("RecibeCMD", new object[] { ID });
            return ((string)(results[0]));
        }
    }
}
