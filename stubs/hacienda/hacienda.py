#!/usr/bin/env python3
"""Stand-in for Hacienda, the tax authority's approval service (not the real one).

The program (src/CNL_WS_GN.cs, Hacer_Peticion_H) POSTs one JSON request to the URL of the 01GN row of
the Hacienda consortium (aprobar_p_url_01GN, seeded http://127.0.0.1:8094/) plus the operation name,
with HTTP Basic authentication (usuario_a_01GN:password_a_01GN), and reads the JSON records
NL_Est_HA.E_Respuesta_* of src/EntidadesHacienda.cs. This stand-in answers, over plain HTTP on 127.0.0.1,
the four operations the jobs send:

  POST /Inicio       start of the day   -> CodigoValidacionOffline of (EstablecimientoID, DiaOperacion)
  POST /Apuesta      a sale (IT)        -> NumeroAutentificacion of the sale
  POST /Anulacion    a void (AT)        -> NumeroAutentificacion of the void
  POST /PagoGanador  a payment (PT)     -> NumeroAutentificacion of the payment and MontoISR

Codes and numbers are computed from the request:
  CodigoValidacionOffline = first 16 upper hex digits of SHA-256("EstablecimientoID|DiaOperacion")
  NumeroAutentificacion   = letter (T sale, A void, P payment) + first 20 upper hex digits of
                            SHA-256("letter|EstablecimientoID|CodigoOperacion|MontoOperacion as 0.00")
  MontoISR                = 10 % of the MontoOperacion of the payment, rounded to cents
CodigoRespuesta "100" is success. Refusals: 5001 the amount of the sale is not the sum of its plays
(or is not above 0); 5020 the void or payment refers to a sale this stand-in did not approve (or
with another code or amount); 5022 the sale is already voided; 5013 the sale is already paid;
5014 the sale was voided and cannot be paid. Approved sales, voids and payments are kept in memory
while the process runs. A request without the configured Basic credentials gets HTTP 401.

  python3 hacienda.py [--port 8094] [--usuario HACIENDA] [--clave CLAVEH]
"""
import argparse
import base64
import hashlib
import json
from datetime import datetime
from decimal import Decimal, ROUND_HALF_UP
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

VENTAS = {}      # NumeroAutentificacion of a sale -> {"codigo", "monto", "anulada", "pagada"}


def sha(texto, largo):
    return hashlib.sha256(texto.encode("utf-8")).hexdigest().upper()[:largo]


def centavos(valor):
    return Decimal(str(valor or 0)).quantize(Decimal("0.01"), ROUND_HALF_UP)


def autentificacion(letra, peticion):
    return letra + sha("%s|%s|%s|%s" % (letra, peticion.get("EstablecimientoID", ""),
                                         peticion.get("CodigoOperacion", ""),
                                         centavos(peticion.get("MontoOperacion"))), 20)


def ahora():
    return datetime.now().strftime("%Y-%m-%dT%H:%M:%S")


def respuesta(codigo, mensaje, **campos):
    campos.update(CodigoRespuesta=codigo, MensajeRespuesta=mensaje, FechaHoraRespuesta=ahora())
    return campos


def inicio(p):
    codigo = sha("%s|%s" % (p.get("EstablecimientoID", ""), p.get("DiaOperacion", "")), 16)
    eco = {k: p.get(k, "") for k in ("TipoOperacion", "CodigoOperacion", "EstablecimientoID")}
    eco.update(FechaHoraSolicitud=p.get("FechaHoraSolicitud", "").replace(" ", "T"),
               DiaOperacion=p.get("DiaOperacion", ""))
    return respuesta("100", "Inicio De Dia Aceptado", Peticion=eco, CodigoValidacionOffline=codigo,
                     Estado="Abierto")


def apuesta(p):
    juegos = ((p.get("DesgloseOperacion") or {}).get("Detalle") or {}).get("Juego") or []
    monto = centavos(p.get("MontoOperacion"))
    if monto <= 0 or monto != sum((centavos(j.get("Monto")) for j in juegos), Decimal("0.00")):
        return respuesta("5001", "El Monto De La Apuesta No Es La Suma De Sus Jugadas")
    numero = autentificacion("T", p)
    VENTAS.setdefault(numero, {"codigo": p.get("CodigoOperacion", ""), "monto": monto,
                               "anulada": False, "pagada": False})
    eco = dict(p, UsaCuenta=str(p.get("UsaCuenta", "")))
    return respuesta("100", "Apuesta Aceptada", Peticion=eco, TipoAutentificacion="En Linea",
                     NumeroAutentificacion=numero, SorteosNoDisponible=[])


def venta_referida(p):
    venta = VENTAS.get(p.get("NumeroAutenticacionReferencia", ""))
    if venta is None or venta["codigo"] != p.get("CodigoOperacionReferencia", ""):
        return None
    return venta


def anulacion(p):
    venta = venta_referida(p)
    if venta is None or venta["monto"] != centavos(p.get("MontoOperacion")):
        return respuesta("5020", "La Apuesta De Referencia No Esta Registrada")
    numero = autentificacion("A", p)
    if venta["anulada"]:
        return respuesta("5022", "La Apuesta Ya Esta Anulada", NumeroAutentificacion=venta["anulada"])
    venta["anulada"] = numero
    return respuesta("100", "Anulacion Aceptada", Peticion=p, NumeroAutentificacion=numero,
                     TipoAutentificacion="En Linea")


def pago(p):
    venta = venta_referida(p)
    if venta is None:
        return respuesta("5020", "La Apuesta De Referencia No Esta Registrada")
    if venta["anulada"]:
        return respuesta("5014", "La Apuesta Esta Anulada")
    monto = centavos(p.get("MontoOperacion"))
    isr = (monto * Decimal("0.10")).quantize(Decimal("0.01"), ROUND_HALF_UP)
    numero = autentificacion("P", p)
    if venta["pagada"]:
        return respuesta("5013", "La Apuesta Ya Esta Pagada", NumeroAutentificacion=venta["pagada"],
                         MontoISR=float(isr))
    venta["pagada"] = numero
    eco = {k: p.get(k) for k in ("DesglosePago", "LocalID", "TerminalID", "NumeroAutenticacionReferencia",
                                 "CodigoOperacionReferencia", "MontoOperacion")}
    return respuesta("100", "Pago Aceptado", Peticion=eco, MontoISR=float(isr), NumeroAutentificacion=numero,
                     TipoAutentificacion="En Linea", **{k: p.get(k, "") for k in (
                         "FechaHoraSolicitud", "DiaOperacion", "TipoOperacion", "CodigoOperacion",
                         "EstablecimientoID")})


OPERACIONES = {"Inicio": inicio, "Apuesta": apuesta, "Anulacion": anulacion, "PagoGanador": pago}


class Hacienda(BaseHTTPRequestHandler):
    credencial = ""

    def enviar(self, estado, cuerpo):
        datos = json.dumps(cuerpo).encode("utf-8")
        self.send_response(estado)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(datos)))
        self.end_headers()
        self.wfile.write(datos)

    def do_POST(self):
        cuerpo = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if self.headers.get("Authorization", "") != "Basic " + self.credencial:
            return self.enviar(401, respuesta("401", "No Autorizado"))
        operacion = OPERACIONES.get(self.path.rstrip("/").rsplit("/", 1)[-1])
        try:
            peticion = json.loads(cuerpo or b"{}")
        except ValueError:
            peticion = None
        if operacion is None or not isinstance(peticion, dict):
            return self.enviar(400, respuesta("400", "Operacion O Trama Invalida"))
        self.enviar(200, operacion(peticion))

    def log_message(self, formato, *args):
        print("%s %s" % (self.log_date_time_string(), formato % args), flush=True)


def main():
    a = argparse.ArgumentParser(description="Hacienda stand-in")
    a.add_argument("--port", type=int, default=8094)
    a.add_argument("--usuario", default="HACIENDA")
    a.add_argument("--clave", default="CLAVEH")
    o = a.parse_args()
    Hacienda.credencial = base64.b64encode(("%s:%s" % (o.usuario, o.clave)).encode("utf-8")).decode()
    ThreadingHTTPServer(("127.0.0.1", o.port), Hacienda).serve_forever()


if __name__ == "__main__":
    main()
