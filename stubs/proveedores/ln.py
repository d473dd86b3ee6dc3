#!/usr/bin/env python3
"""Stand-in for LN, the national-lottery ticket (billete) provider that PagoServicio_LN calls over
HTTP GET with JSON replies (src/PagoServicio_LN.cs). It is a server outside the project; this plain
stand-in answers the calls the code makes, computed from each request and the sales it has taken:
  /ApiLnUserPt?apikey=&user=&pasw=                  login token (codigo 201, token, f_final in Unix seconds)
  /ApiLnSorteo?apikey=&user=&token=&sorteo=re_sorteo  the open draw: number, price, prizes, closing time
  /ApiLnFacturaOther?...&token=&cant_cantidad=1&sorteo=N  sells one ticket of draw N (invoice header and detail)
  /ApiLnCancelTrans?...&token=&sorteo=N&no_trans=N-T      voids a sale
and, like MIDAS (midas.py, whose family of calls the LN code also makes on url_1_9224a), balance,
sales of a serial, contract, packages and the rest.
It is also the LN's lottery service that IT calls at its 01GN row's aprobar_p_url (CNL_TT.Pide_Venta_LN,
CNL_DB.Lee_Sorteos_LN_URL), answering one line of XML <string> that holds JSON:
  /VentaTicket/?consorcio=&usuario=&password=&ticket=<E_LNEnviaTrama JSON>  sells the ticket's plays
  /VentaBingo/?...&ticket=...     sells a bingo card (5 rows of 5 numbers, B 1-15 ... O 61-75, drawn
                                  from the ticket's number) for the open bingo draw
  /SorteosBingo/?consorcio=&usuario=&password=   the open bingo draw BM: daily at 20:00, the next to come,
                                  number 1000 plus the days since 2000-01-01
A user starting with "9", a ticket without plays, a play without its code or amount, or a total that
is not the plays' sum is refused (CodResp 1); a ticket number and date already sold gets CodResp 9.
The open draw is the coming Sunday's: number 4000 plus the weeks since Sunday 2000-01-02.
Refusals: a user or key starting with "9" cannot log in (codigo 401); an unknown token gets 204; a draw
other than the open one gets 400; an unknown transaction gets 404.
Usage: python3 ln.py [PORT]   (default 8092, bound to 127.0.0.1)
"""
import datetime
import hashlib
import json
import random
import sys
import urllib.parse
from xml.sax.saxutils import escape

from midas import Manejador as MIDAS, Proveedor, sirve

DIAS = ["Lunes", "Martes", "Miercoles", "Jueves", "Viernes", "Sabado", "Domingo"]
PRECIO = 100.00


def sorteo_abierto(hoy=None):
    hoy = hoy or datetime.date.today()
    domingo = hoy + datetime.timedelta(days=(6 - hoy.weekday()) % 7)
    return 4000 + (domingo - datetime.date(2000, 1, 2)).days // 7, domingo


def sorteo_bingo(ahora=None):
    ahora = ahora or datetime.datetime.now()
    fecha = ahora.replace(hour=20, minute=0, second=0, microsecond=0)
    if fecha <= ahora:
        fecha += datetime.timedelta(days=1)
    return 1000 + (fecha.date() - datetime.date(2000, 1, 1)).days, fecha


def carton(ticket):
    """The card of a ticket: 5 rows of 5 numbers, column c from 15c+1 to 15c+15."""
    azar = random.Random(hashlib.sha256(ticket.encode()).hexdigest())
    columnas = [azar.sample(range(15 * c + 1, 15 * c + 16), 5) for c in range(5)]
    return [" ".join("%02d" % columnas[c][f] for c in range(5)) for f in range(5)]


class Manejador(MIDAS):
    prov = Proveedor("LN")

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        servicio = url.path.strip("/")
        if servicio not in ("VentaTicket", "VentaBingo", "SorteosBingo"):
            return MIDAS.do_GET(self)
        a = {k: v[0] for k, v in urllib.parse.parse_qs(url.query).items()}
        r = self.loteria(servicio, a)
        self.responde('<?xml version="1.0" encoding="utf-8"?><string xmlns="http://tempuri.org/">%s</string>'
                      % escape(json.dumps(r)), "text/xml")

    def loteria(self, servicio, a):
        if a.get("usuario", "9").startswith("9"):
            return {"CodResp": "1", "DescResp": "Usuario No Autorizado"}
        numero, fecha = sorteo_bingo()
        if servicio == "SorteosBingo":
            return {"CodResp": "0", "DescResp": "", "Sorteos": [{
                "id": str(numero), "codigo": "BM", "descripcion": "BINGO MILLONARIO", "numerosorteo": numero,
                "fechasorteo": fecha.strftime("%Y-%m-%dT00:00:00"), "horasorteo": fecha.strftime("%H:%M:%S"), "acumulado": 0}]}
        t = json.loads(a.get("ticket", "{}")).get("Ticket") or {}
        juegos = (t.get("Detalle") or {}).get("Juego") or []
        if not juegos or any(not j.get("Codigo") or j.get("Monto", 0) <= 0 for j in juegos) \
                or round(sum(j["Monto"] for j in juegos), 2) != round(t.get("MontoJugada", 0), 2):
            return {"CodResp": "1", "DescResp": "Jugada No Valida"}
        cod, msj, aut = self.prov.vende(t.get("NoTicket", "") + " " + t.get("Fecha", ""), a.get("consorcio", ""),
                                        t["MontoJugada"], servicio)
        if cod != "00":
            return {"CodResp": "9", "DescResp": msj}
        r = {"CodResp": "0", "DescResp": msj, "Autorizacion": aut, "Referencia": "LN" + aut,
             "NumeroTicketPozo": str(len(self.prov.ventas)), "NumeroAutentificacion": aut[-6:]}
        if servicio == "VentaBingo":
            filas = carton(t["NoTicket"])
            r["CartaBingo"] = {"NumeroCarta": int(aut[:6]), "NumeroSerie": len(self.prov.ventas), "CodSorteo": "BM",
                               "NumeroSorteo": numero, "FechaSorteo": fecha.strftime("%Y-%m-%dT%H:%M:%S"),
                               "ReferenciaBingo": "BM" + aut, **{"linea%d" % (f + 1): filas[f] for f in range(5)}}
        return r

    def rest(self, p, q):
        if len(p) != 1 or not p[0].startswith("ApiLn"):
            return MIDAS.rest(self, p, q)
        a = {k: v[0] for k, v in q.items()}
        prov = self.prov
        if p[0] == "ApiLnUserPt":
            if not a.get("user") or not a.get("apikey") or a["user"].startswith("9"):
                return {"codigo": 401, "token": "", "f_inicio": 0, "f_final": 0, "cant_minutos": 0}
            token, vence = prov.nuevo_token(a["user"], a["apikey"], 1440)
            return {"codigo": 201, "token": token, "f_inicio": int(datetime.datetime.now().timestamp()),
                    "f_final": int(vence.timestamp()), "cant_minutos": 1440}
        if not prov.token_valido(a.get("token", "")):
            return {"codigo": 204, "Mensaje": "Token Vencido", "data": []}
        numero, domingo = sorteo_abierto()
        if p[0] == "ApiLnSorteo":
            return {"Codigo": 201, "Data": [{
                "no_sorteo": numero, "Descripcion": "Sorteo No. %d" % numero,
                "PrimerPremio": "%.2f" % (numero * 1000), "SegundoPremio": "%.2f" % (numero * 100),
                "TercerPremio": "%.2f" % (numero * 10), "PremioEspecial1": "", "PremioEspecial2": "",
                "precio_b": "%.2f" % PRECIO, "precio_s": "", "precio_f": "", "logo_cab": "", "logo_pie": "", "logo_pin": 0,
                "fecha_cierre_sorteo": domingo.strftime("%d/%m/%Y") + " 20:00:00"}]}
        if p[0] == "ApiLnFacturaOther":
            if a.get("sorteo") != str(numero):
                return {"codigo": 400, "Mensaje": "Sorteo No Disponible " + a.get("sorteo", "")}
            cantidad = int(a.get("cant_cantidad", "1") or 1)
            no_trans = len(prov.ventas) + 1
            cod_trans = "%d-%06d" % (numero, no_trans)
            cod, msj, aut = prov.vende(cod_trans, str(numero), PRECIO * cantidad, "Billete")
            boleto = "%05d" % (int(aut) % 100000)
            return {"codigo": 201, "Mensaje": msj,
                    "cab_factura": [{"no_trans": no_trans, "proveedor": "LN", "facturador": a.get("user", ""),
                                     "cod_facturador": a.get("apikey", ""),
                                     "nombre_sorteo": "Sorteo No. %d %s %s" % (numero, DIAS[domingo.weekday()], domingo.strftime("%d/%m/%Y")),
                                     "tipo_sorteo": 1, "total_factura": "%.2f" % (PRECIO * cantidad), "no_sorteo": numero,
                                     "cod_transaccion": cod_trans, "f_pago": datetime.datetime.now().strftime("%Y-%m-%d %H:%M:%S")}],
                    "det_factura": [{"no_ticket": str(no_trans), "boleto": boleto, "numero_control": aut[-6:],
                                     "fracc_desde": 1, "fracc_hasta": cantidad, "cant_fracc": cantidad,
                                     "precio_fraccion": "%.2f" % PRECIO, "codigo_barra": "%d%s%s" % (numero, boleto, aut)}]}
        if p[0] == "ApiLnCancelTrans":
            cod, msj, aut = prov.anula(a.get("no_trans", ""))
            if cod != "00":
                return {"codigo": 404, "Mensaje": msj, "data": []}
            return {"codigo": 201, "Mensaje": msj, "data": [{
                "no_sorteo": a.get("sorteo", ""), "cod_transaccion": a.get("no_trans", ""),
                "fecha_cancel": datetime.datetime.now().strftime("%Y-%m-%d %H:%M:%S"), "cod_cancelacion": aut, "cant_boletos": "1"}]}
        return None


if __name__ == "__main__":
    sirve(Manejador, int(sys.argv[1]) if len(sys.argv) > 1 else 8092)
