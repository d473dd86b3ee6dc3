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
The open draw is the coming Sunday's: number 4000 plus the weeks since Sunday 2000-01-02.
Refusals: a user or key starting with "9" cannot log in (codigo 401); an unknown token gets 204; a draw
other than the open one gets 400; an unknown transaction gets 404.
Usage: python3 ln.py [PORT]   (default 8092, bound to 127.0.0.1)
"""
import datetime
import sys

from midas import Manejador as MIDAS, Proveedor, sirve

DIAS = ["Lunes", "Martes", "Miercoles", "Jueves", "Viernes", "Sabado", "Domingo"]
PRECIO = 100.00


def sorteo_abierto(hoy=None):
    hoy = hoy or datetime.date.today()
    domingo = hoy + datetime.timedelta(days=(6 - hoy.weekday()) % 7)
    return 4000 + (domingo - datetime.date(2000, 1, 2)).days // 7, domingo


class Manejador(MIDAS):
    prov = Proveedor("LN")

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
