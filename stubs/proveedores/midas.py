#!/usr/bin/env python3
"""Stand-in for MIDAS, the top-up and bill-payment provider that PagoServicio_MIDAS calls over
HTTP GET with JSON replies (src/PagoServicio_MIDAS.cs). It is a server outside the project; this
plain stand-in answers the calls the code makes, in the form the code parses, computed from each
request and from the sales it has taken since it started:
  /Auth_Access.api2/USER/KEY/MIN/                                  token (cod, token, expira_en)
  /Recarga.api2/KEY/SERIAL/0Auth/TOKEN/PHONE/recargar/DOP/AMOUNT/   top-up
  /PagaFacil.api2/KEY/SERIAL/0Auth/TOKEN/CONTRACT/pago/DOP/AMOUNT/0/ bill payment
  /PagaFacil.api2/KEY/SERIAL/0Auth/TOKEN/CONTRACT/cons/[DOP]       post-paid contract and its bills
  /Recarga.api2/KEY/SERIAL/0Auth/TOKEN/anular/, /PagaFacil.api2/.../CONTRACT/anular/   void
  /Recarga.api2/KEY/SERIAL/0Auth/TOKEN/CFR/                         confirm a pending sale
  /Serv_Servicios.api2/gettransac/0Auth/TOKEN/KEY/FROM/TO/SERIAL/0/0/  sales of a serial
  /Balance.api2//0Auth/TOKEN/DOP/                                   balance (credit less sales)
  /Paqueticos.api2/0Auth/TOKEN/consultar/KEY                       data packages of a carrier
  /Paqueticos.api2/0Auth/TOKEN/comprar/KEY/PHONE/PACKAGE/SERIAL/    buy a package
Refusals: a phone, contract or account starting with "9" is unknown to the provider (cod "05"); an
unknown or expired token gets cod "14"; a serial already sold gets cod "09".
Usage: python3 midas.py [PORT]   (default 8091, bound to 127.0.0.1)
"""
import datetime
import hashlib
import json
import sys
import threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

CREDITO = 500000.00          # credit line the provider gives this consortium; the balance is what is left


class Proveedor:
    """State of one provider: tokens issued and sales taken (by serial), and its rules."""

    def __init__(self, nombre):
        self.nombre = nombre
        self.tokens = {}
        self.ventas = {}
        self.cerrojo = threading.Lock()
        self.contador = 0

    def nuevo_token(self, usuario, clave, minutos):
        ahora = datetime.datetime.now()
        token = hashlib.sha256(("%s|%s|%s|%s" % (self.nombre, usuario, clave, ahora.isoformat())).encode()).hexdigest()[:32]
        vence = ahora + datetime.timedelta(minutes=minutos)
        self.tokens[token] = vence
        return token, vence

    def token_valido(self, token):
        vence = self.tokens.get(token)
        return vence is not None and vence > datetime.datetime.now()

    def autorizacion(self, serial):
        with self.cerrojo:
            self.contador += 1
            n = self.contador
        # A positive number: the running count of sales and the serial's own digits.
        return str(int(hashlib.sha256(serial.encode()).hexdigest()[:6], 16) % 900000 + 100000) + "%03d" % n

    def vende(self, serial, cuenta, monto, tipo, paquete=""):
        """Takes a sale; returns (code, message, authorization)."""
        serial = serial.upper()
        if cuenta.startswith("9"):
            return "05", "Cuenta O Contrato No Existe " + cuenta, ""
        if monto <= 0:
            return "13", "Monto Invalido", ""
        with self.cerrojo:
            if serial in self.ventas:
                return "09", "Transaccion Duplicada " + serial, ""
            self.ventas[serial] = None
        aut = self.autorizacion(serial)
        self.ventas[serial] = {"cuenta": cuenta, "monto": monto, "tipo": tipo, "paquete": paquete,
                               "fecha": datetime.datetime.now(), "estado": 1, "aut": aut, "id": len(self.ventas)}
        return "00", "%s Aprobada %s %.2f" % (tipo, cuenta, monto), aut

    def anula(self, serial, cuenta=None):
        v = self.ventas.get(serial.upper())
        if not v or (cuenta is not None and v["cuenta"] != cuenta):
            return "25", "Transaccion No Existe " + serial, ""
        if v["estado"] != 1:
            return "26", "Transaccion Ya Anulada " + serial, ""
        v["estado"] = 0
        return "00", "Anulada %s %.2f" % (v["cuenta"], v["monto"]), "A" + v["aut"]

    def balance(self):
        return round(CREDITO - sum(v["monto"] for v in self.ventas.values() if v and v["estado"] == 1), 2)


def paquetes(clave):
    """The carrier's package offers: ids and prices come from the carrier key asked for."""
    base = int(hashlib.sha256(clave.encode()).hexdigest()[:2], 16) % 20 + 30
    return [{"id": "%s-%d" % (clave.upper(), dias), "nombre": "%dGB %d DIAS" % (gb, dias), "precio": "%.2f" % (base * dias ** 0.5 * gb)}
            for dias, gb in ((1, 1), (7, 3), (30, 10))]


def facturas(contrato):
    """Pending bills of a post-paid contract, worked out from its digits."""
    digitos = [int(c) for c in contrato if c.isdigit()] or [0]
    hoy = datetime.date.today()
    lista = []
    for i in range(1 + digitos[-1] % 3):
        total = 100 * (1 + sum(digitos) % 9) + 25 * i
        emision = hoy - datetime.timedelta(days=30 * (i + 1))
        lista.append({"fecha_fact": emision.isoformat(), "fecha_venc": (emision + datetime.timedelta(days=15)).isoformat(),
                      "ref": "F%s%02d" % (contrato[-6:], i + 1), "total": "%.2f" % total, "pago_min": "%.2f" % (total / 2),
                      "pago_total": "%.2f" % total, "pago_reconex": "0.00", "pago_atraso": "%.2f" % (10 * i)})
    return lista


class Manejador(BaseHTTPRequestHandler):
    prov = Proveedor("MIDAS")

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.prov.nombre, fmt % args))

    def responde(self, cuerpo, tipo="application/json", codigo=200, extra=None):
        datos = cuerpo.encode("utf-8")
        self.send_response(codigo)
        self.send_header("Content-Type", tipo + "; charset=utf-8")
        self.send_header("Content-Length", str(len(datos)))
        for k, v in (extra or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(datos)

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        partes = [urllib.parse.unquote(p) for p in url.path.split("/")[1:]]
        if partes and partes[-1] == "":
            partes = partes[:-1]
        respuesta = self.rest(partes, urllib.parse.parse_qs(url.query))
        if respuesta is None:
            self.responde(json.dumps({"cod": "99", "msj": "Servicio No Existe"}), codigo=404)
        else:
            self.responde(json.dumps(respuesta))

    def acepta(self, token):
        return self.prov.token_valido(token)

    def rest(self, p, q):
        """The MIDAS family of calls; None when the path is not one of them."""
        prov = self.prov
        if len(p) >= 3 and p[0] == "Auth_Access.api2":
            if p[1] == "" or p[2] == "" or p[1].startswith("9"):
                return {"cod": "05", "token": "", "expira_en": ""}
            token, vence = prov.nuevo_token(p[1], p[2], int(p[3]) if len(p) > 3 and p[3].isdigit() else 60)
            return {"cod": "00", "token": token, "expira_en": vence.strftime("%Y-%m-%d %H:%M:%S")}
        if len(p) >= 5 and p[0] == "Balance.api2":
            if not self.acepta(p[3]):
                return {"cod": "14", "msg": "Token Vencido", "moneda": "DOP", "balance": 0}
            return {"cod": "00", "msg": "Balance Disponible", "moneda": "DOP", "balance": prov.balance()}
        if len(p) >= 8 and p[0] == "Serv_Servicios.api2" and p[1] == "gettransac":
            if not self.acepta(p[3]):
                return {"cod": "14", "transac": []}
            v = prov.ventas.get(p[7].upper())
            lista = [] if not v else [{"id": v["id"], "monto": v["monto"], "fecha": v["fecha"].isoformat(timespec="seconds"),
                                       "estado": v["estado"], "x_id": v["aut"], "aut_cod": v["aut"]}]
            return {"cod": "00", "transac": lista}
        if len(p) >= 5 and p[0] == "Paqueticos.api2":
            if not self.acepta(p[2]):
                return {"cod": "14", "msj": "Token Vencido", "paquetes": []}
            if p[3] == "consultar":
                return {"cod": "00", "paquetes": paquetes(p[4])}
            if p[3] == "comprar" and len(p) >= 8:
                precio = {x["id"]: float(x["precio"]) for x in paquetes(p[4])}.get(p[6].upper())
                if precio is None:
                    return {"cod": "07", "msj": "Paquetico No Existe " + p[6], "cod_auto": ""}
                cod, msj, aut = prov.vende(p[7], p[5], precio, "Paquetico", p[6])
                return {"cod": cod, "msj": msj, "cod_auto": aut}
        if len(p) >= 6 and p[0] in ("Recarga.api2", "PagaFacil.api2") and p[3] == "0Auth":
            serial, token, resto = p[2], p[4], p[5:]
            if not self.acepta(token):
                return {"cod": "14", "msj": "Token Vencido", "aut_cod": ""}
            if resto[0] == "anular" or (len(resto) > 1 and resto[1] == "anular"):
                cod, msj, aut = prov.anula(serial, resto[0] if resto[0] != "anular" else None)
                return {"cod": cod, "msj": msj, "aut_cod": aut}
            if resto[0] == "CFR":
                v = prov.ventas.get(serial.upper())
                if not v:
                    return {"cod": "25", "msj": "Transaccion No Existe " + serial, "aut_cod": ""}
                return {"cod": "00" if v["estado"] == 1 else "26", "msj": "Confirmada %s" % v["cuenta"], "aut_cod": v["aut"]}
            if len(resto) >= 2 and resto[1] == "cons":
                contrato = resto[0]
                if contrato.startswith("9"):
                    return {"cod": "05", "msg": "Contrato No Existe " + contrato}
                fs = facturas(contrato)
                return {"cod": "00", "msg": "Consulta Exitosa", "fact_pendientes": str(len(fs)),
                        "total_pagar": "%.2f" % sum(float(f["pago_total"]) for f in fs),
                        "Cliente": {"nombre": "TITULAR", "apellidos": contrato, "direccion": "", "provincia": "", "localidad": ""},
                        "facturas": fs}
            if len(resto) >= 4 and resto[1] in ("recargar", "pago"):
                try:
                    monto = float(resto[3])
                except ValueError:
                    monto = 0
                cod, msj, aut = prov.vende(serial, resto[0], monto, "Recarga" if resto[1] == "recargar" else "Pago")
                return {"cod": cod, "msj": msj, "aut_cod": aut}
        return None


def sirve(manejador, puerto):
    ThreadingHTTPServer(("127.0.0.1", puerto), manejador).serve_forever()


if __name__ == "__main__":
    sirve(Manejador, int(sys.argv[1]) if len(sys.argv) > 1 else 8091)
