#!/usr/bin/env python3
"""Stand-in for UTD, the top-up and bill-payment provider that PagoServicio_UTD calls through its
SOAP client NS_BELRELOR.WR_UTD.Service (src/WR_UTD.cs, whose contract is at its top): SOAP 1.1,
document/literal wrapped, namespace http://tempuri.org/, a session cookie set by Login. It is a
server outside the project; this plain stand-in answers, on POST to any path (the client's Url is
appSettings NS_BELRELOR_WR_UTD_Service, e.g. http://127.0.0.1:8093/Service.asmx):
  Login(userName, password, apiAccount)            opens a session (cookie UTDSESION)
  GetBalance()                                     credit less the sales taken
  Buy(reference, extraData, product, amount, contract)             top-up or bill payment
  BuyPaquetico(reference, extraData, product, amount, contract, packageId)
  GetPaquetico(contract, carrierId)                the carrier's data packages
  QueryTransactionsByReference(reference)          the sale of a reference (type 1 sold, 2 voided)
  ValidateProviderProduct(product)                 whether a product is on sale
  VoidByReference(reference, voidReference, amount, contract)
and, on GET, the MIDAS family of calls (midas.py) that PagoServicio_UTD makes on url_1_9224a
(the post-paid contract query .../CONTRACT/cons/DOP).
Refusals: a user or account starting with "9" cannot log in ("10"); a call without a session gets
"14"; a contract or product starting with "9" is unknown ("12"); a reference already sold gets "09".
A Buy of a contract starting with "33" gets "DB33", the product taken off sale for now (on it the
program inactivates the provider and queues a notice for every station's LMA).
Usage: python3 utd.py [PORT]   (default 8093, bound to 127.0.0.1)
"""
import hashlib
import sys
import xml.etree.ElementTree as ET
from xml.sax.saxutils import escape

from midas import Manejador as MIDAS, Proveedor, paquetes, sirve

NS = "http://tempuri.org/"


def xml(valor):
    """A result's elements in order; a list of (type, fields) becomes <type>..</type> items."""
    if isinstance(valor, list):
        return "".join("<%s>%s</%s>" % (t, xml(c), t) for t, c in valor)
    if isinstance(valor, dict):
        return "".join("<%s>%s</%s>" % (k, xml(v), k) for k, v in valor.items())
    return escape(str(valor))


class Manejador(MIDAS):
    prov = Proveedor("UTD")
    sesiones = {}

    def acepta(self, token):
        # UTD's own security is the SOAP session; its REST calls carry whatever token the caller has.
        return token != ""

    def do_POST(self):
        cuerpo = self.rfile.read(int(self.headers.get("Content-Length", "0") or 0))
        try:
            llamada = ET.fromstring(cuerpo).find("{http://schemas.xmlsoap.org/soap/envelope/}Body")[0]
        except (ET.ParseError, TypeError, IndexError):
            return self.responde("<error>SOAP</error>", "text/xml", 400)
        metodo = llamada.tag.split("}")[-1]
        a = {h.tag.split("}")[-1]: (h.text or "").strip() for h in llamada}
        galleta = dict(c.strip().split("=", 1) for c in self.headers.get("Cookie", "").split(";") if "=" in c)
        extra = {}
        if metodo == "Login":
            if not a.get("userName") or a["userName"].startswith("9") or a.get("apiAccount", "").startswith("9"):
                r = {"Code": "10", "Message": "Usuario O Cuenta No Valida"}
            else:
                sesion = hashlib.sha256(repr((a, len(self.sesiones))).encode()).hexdigest()[:24]
                self.sesiones[sesion] = a["userName"]
                extra["Set-Cookie"] = "UTDSESION=%s; Path=/" % sesion
                r = {"Code": "00", "Message": "Bienvenido " + a["userName"]}
        elif galleta.get("UTDSESION") not in self.sesiones:
            r = {"Code": "14", "Message": "Sesion No Valida"}
        else:
            r = self.metodo(metodo, a)
        self.responde('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
                      '<soap:Body><%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse></soap:Body></soap:Envelope>'
                      % (metodo, NS, metodo, xml(r), metodo, metodo), "text/xml", 200, extra)

    def metodo(self, metodo, a):
        prov = self.prov
        if metodo == "GetBalance":
            return {"Code": "00", "Message": "Balance Disponible", "Balance": "%.2f" % prov.balance()}
        if metodo in ("Buy", "BuyPaquetico"):
            if a.get("product", "").startswith("9") or a.get("contract", "").startswith("9"):
                return {"Code": "12", "Message": "Contrato No Existe " + a.get("contract", "")}
            if a.get("contract", "").startswith("33"):
                return {"Code": "DB33", "Message": "Producto Inactivo " + a.get("product", "")}
            try:
                monto = float(a.get("amount", "0").replace(",", "."))
            except ValueError:
                monto = 0
            cod, msj, aut = prov.vende(a.get("reference", ""), a.get("contract", ""), monto,
                                       "Paquetico" if metodo == "BuyPaquetico" else "Transaccion", a.get("packageId", ""))
            v = prov.ventas.get(a.get("reference", "").upper()) or {}
            return {"Code": cod, "Message": msj, "AuthorizationNumber": aut, "TransactionId": str(v.get("id", ""))}
        if metodo == "GetPaquetico":
            if a.get("contract", "").startswith("9"):
                return {"Code": "12", "Message": "Contrato No Existe " + a["contract"]}
            lista = [("PaqueteData", {"IdOferta": x["id"], "Desripcion": x["nombre"], "Precio": x["precio"]})
                     for x in paquetes("C" + a.get("carrierId", "0"))]
            return {"Code": "00", "Message": "OK", "ListaPaqueteData": lista}
        if metodo == "QueryTransactionsByReference":
            v = prov.ventas.get(a.get("reference", "").upper())
            if not v:
                return {"Code": "25", "Message": "Referencia No Existe " + a.get("reference", "")}
            return {"Code": "00", "Message": "OK", "AccountTransactions": [("AccountTransaction", {
                "Id": v["id"], "TransationTypeId": 1 if v["estado"] == 1 else 2, "AuthorizationNumber": v["aut"]})]}
        if metodo == "ValidateProviderProduct":
            if a.get("product", "").startswith("9"):
                return {"Code": "12", "Message": "Producto No Disponible " + a["product"]}
            return {"Code": "00", "Message": "Producto Disponible " + a.get("product", "")}
        if metodo == "VoidByReference":
            v = prov.ventas.get(a.get("reference", "").upper())
            if v and "%.2f" % v["monto"] != "%.2f" % float(a.get("amount", "0") or 0):
                return {"Code": "13", "Message": "Monto No Coincide"}
            cod, msj, aut = prov.anula(a.get("reference", ""), a.get("contract"))
            return {"Code": cod, "Message": msj}
        return {"Code": "99", "Message": "Metodo No Existe " + metodo}


if __name__ == "__main__":
    sirve(Manejador, int(sys.argv[1]) if len(sys.argv) > 1 else 8093)
