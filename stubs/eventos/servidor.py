#!/usr/bin/env python3
"""Stand-in for two servers outside the project, on 127.0.0.1:8095 (Python 3 standard library only):

1. The event-ticket provider (E-Ticket) that CNL_DB.Lee_Eventos_UT, Lee_Seccion_UT, Reservacion_UT and
   Factura_UT call through CNL_WS_GN.Lee_URL_Gen (GET, JSON reply), at the event type's url_9229a
   (seed: http://127.0.0.1:8095/eticket), with the merchant key user_9229a:
     /Evento_Disponibles_JSON?pMerchantKey&pEventTypeCode      the events of a type
     /Evento_Secciones_JSON?pMerchantKey&pIDEvento             the sections of an event
     /Reservar_Asientos_JSON?pMerchantKey&pIDSeccion&pCantidad&pDeliveryOption&pEvent_ID
                                                               holds the next free seats of the section
     /Completar_Reservacion_JSON?pMerchantKey&pIDReservacion&pOrderID&pName&...
                                                               invoices a reservation: price x seats
2. The vehicle insurers that SeguroVehiculo.Factura_SV calls through CNL_WS_GN.Lee_URL_SDom
   (POST JSON, header "Authorization: Token <user_9225a>"), at url_9225a + "/afiliacion/"
   (seed: http://127.0.0.1:8095/seguros/as01 and .../as02): issues a policy for the vehicle and plan sent.

The provider's own catalogue (its events, sections and seats) is below. Reservations, invoices and policies
are kept in memory while the process runs. The station software never sees this server directly.
"""
import json
import threading
from datetime import datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

PUERTO = 8095
COMERCIO = "MERCH01"                                   # the merchant key the provider accepts
TOKENS = {"as01": "tokenas01", "as02": "tokenas02"}    # each insurer's API token

# Event type code (tipo_9229a) -> events; each section: id, name, order, price, rows, seats per row.
EVENTOS = {
    "10": [
        {"EventID": "EV1001", "Event_Name": "CONCIERTO DE GALA", "Event_Date": "2030-06-15T20:00:00",
         "Venue_Name": "TEATRO NACIONAL", "Event_Comments": "", "URL_Map": "",
         "BeginDateTime": "2030-01-01T08:00:00", "EndDateTime": "2030-06-15T18:00:00",
         "Secciones": [("S1", "PLATEA", "1", "1500.00", ["A", "B"], 500),
                       ("S2", "PALCO", "2", "2500.00", ["P"], 40)]},
        {"EventID": "EV1002", "Event_Name": "FESTIVAL DEL MERENGUE", "Event_Date": "2030-07-20T19:00:00",
         "Venue_Name": "ESTADIO OLIMPICO", "Event_Comments": "", "URL_Map": "",
         "BeginDateTime": "2030-01-01T08:00:00", "EndDateTime": "2030-07-20T17:00:00",
         "Secciones": [("G1", "GENERAL", "1", "800.00", ["G"], 5000)]},
    ],
    "20": [
        {"EventID": "EV2001", "Event_Name": "LA CASA DE BERNARDA ALBA", "Event_Date": "2030-05-10T20:30:00",
         "Venue_Name": "SALA RAVELO", "Event_Comments": "", "URL_Map": "",
         "BeginDateTime": "2030-01-01T08:00:00", "EndDateTime": "2030-05-10T18:00:00",
         "Secciones": [("T1", "LUNETA", "1", "1200.00", ["L"], 300)]},
    ],
}

_cerrojo = threading.Lock()
_ocupados = {}        # (event, section) -> seats handed out so far
_reservas = {}        # reservation id -> {event, section, seats, price, done}
_cuentas = {"reserva": 0, "factura": 0}
_polizas = {}         # insurer -> policies issued


def _evento(id_evento):
    for lista in EVENTOS.values():
        for e in lista:
            if e["EventID"] == id_evento:
                return e
    return None


def _ahora():
    return datetime.now().strftime("%Y-%m-%dT%H:%M:%S")


def _mensaje(codigo, texto, **resto):
    resto.update({"MessageCode": codigo, "MessageDescription": texto})
    return resto


def eventos(q):
    tipo = q.get("pEventTypeCode", "")
    lista = [{k: v for k, v in e.items() if k != "Secciones"} for e in EVENTOS.get(tipo, [])]
    for e in lista:
        e["EventTypeCode"] = tipo
    if not lista:
        return _mensaje("204", "No Hay Eventos Para Este Tipo", Events=[])
    return _mensaje("100", "OK", Events=lista)


def secciones(q):
    e = _evento(q.get("pIDEvento", ""))
    if e is None:
        return _mensaje("201", "Evento No Existe", Sections=[])
    lista = [{"Section_Id": s[0], "Section_Name": s[1], "Section_Order": s[2], "Section_Price1": s[3],
              "Section_BeginDateTime": e["BeginDateTime"], "Section_EndDateTime": e["EndDateTime"],
              "Section_Status": "A", "Section_PriceType": "F"} for s in e["Secciones"]]
    return _mensaje("100", "OK", Sections=lista, EventID=e["EventID"], Event_Name=e["Event_Name"],
                    Event_Date=e["Event_Date"], Event_Venue=e["Venue_Name"])


def reservar(q):
    e = _evento(q.get("pEvent_ID", ""))
    if e is None:
        return _mensaje("201", "Evento No Existe", Seats=[])
    s = next((s for s in e["Secciones"] if s[0] == q.get("pIDSeccion", "")), None)
    if s is None:
        return _mensaje("202", "Seccion No Existe", Seats=[])
    try:
        cantidad = int(q.get("pCantidad", ""))
    except ValueError:
        cantidad = 0
    if cantidad <= 0:
        return _mensaje("203", "Cantidad Invalida", Seats=[])
    filas, por_fila = s[4], s[5]
    with _cerrojo:
        usados = _ocupados.get((e["EventID"], s[0]), 0)
        if usados + cantidad > len(filas) * por_fila:
            return _mensaje("205", "No Hay Asientos Disponibles", Seats=[])
        asientos = [{"Row_Name": filas[(usados + i) // por_fila], "Seat_Number": str((usados + i) % por_fila + 1)}
                    for i in range(cantidad)]
        _ocupados[(e["EventID"], s[0])] = usados + cantidad
        _cuentas["reserva"] += 1
        id_reserva = "R%06d" % _cuentas["reserva"]
        _reservas[id_reserva] = {"evento": e, "seccion": s, "asientos": asientos, "hecha": False}
    return _mensaje("100", "OK", IDReservacion=id_reserva, Event_Name=e["Event_Name"], FechaReservacion=_ahora(),
                    Section_EndDateTime=e["EndDateTime"], Section_Name=s[1], Seats=asientos)


def completar(q):
    with _cerrojo:
        r = _reservas.get(q.get("pIDReservacion", ""))
        if r is None:
            return _mensaje("301", "Reservacion No Existe", Details=[])
        if r["hecha"]:
            return _mensaje("302", "Reservacion Ya Facturada", Details=[])
        r["hecha"] = True
        _cuentas["factura"] += 1
        numero = "F%07d" % _cuentas["factura"]
    s = r["seccion"]
    total = "%.2f" % (float(s[3]) * len(r["asientos"]))
    detalle = [{"event_name": r["evento"]["Event_Name"], "section_name": s[1], "row_name": a["Row_Name"],
                "seat_number": a["Seat_Number"],
                "ticket_code": "%s%s%s" % (q.get("pIDReservacion"), a["Row_Name"], a["Seat_Number"].zfill(2))}
               for a in r["asientos"]]
    return _mensaje("100", "OK", NumeroFactura=numero, NCF="B02%08d" % _cuentas["factura"], FechaFactura=_ahora(),
                    MontoTotal=total, tax="0.00", CargoServicio="0.00", MontoCobrar=total, Descuento="0.00",
                    MontoPagar=total, TicketSecuencia=q.get("pOrderID", ""), Nombre=q.get("pName", ""), Details=detalle)


RUTAS_EVENTOS = {"evento_disponibles_json": eventos, "evento_secciones_json": secciones,
                 "reservar_asientos_json": reservar, "completar_reservacion_json": completar}


def afiliacion(aseguradora, token, cuerpo):
    """A policy for the customer's vehicle under the insurer's plan code; (status, reply)."""
    if TOKENS.get(aseguradora) is None or token != TOKENS[aseguradora]:
        return 401, {"error": True, "message": "Token Invalido"}
    try:
        datos = json.loads(cuerpo or "{}")
    except ValueError:
        return 400, {"error": True, "message": "Solicitud Invalida"}
    cliente, vehiculo = datos.get("cliente") or {}, datos.get("vehiculo") or {}
    faltan = [n for n, v in (("identificacion", cliente.get("identificacion")), ("nombres", cliente.get("nombres")),
                             ("chasis", vehiculo.get("chasis")), ("placa", vehiculo.get("placa")),
                             ("plan", datos.get("plan"))) if not (v or "").strip()]
    if faltan:
        return 400, {"error": True, "message": "Faltan Datos: " + ",".join(faltan)}
    with _cerrojo:
        lista = _polizas.setdefault(aseguradora, [])
        n = len(lista) + 1
        poliza = "%s-%s-%06d" % (aseguradora.upper(), datos["plan"].upper(), n)
        lista.append(poliza)
    hoy = datetime.now().replace(microsecond=0)
    inicio = hoy.replace(hour=0, minute=0, second=0)
    return 200, {"id_afi": "%sAF%06d" % (aseguradora.upper(), n), "poliza": poliza,
                 "vigencia_ini": inicio.strftime("%Y-%m-%dT%H:%M:%S"),
                 "vigencia_fin": (inicio + timedelta(days=365)).strftime("%Y-%m-%dT%H:%M:%S"),
                 "creada": hoy.strftime("%Y-%m-%dT%H:%M:%S"), "error": False, "message": "OK"}


class Manejador(BaseHTTPRequestHandler):
    def _responde(self, estado, cuerpo):
        datos = json.dumps(cuerpo).encode("utf-8")
        self.send_response(estado)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(datos)))
        self.end_headers()
        self.wfile.write(datos)

    def do_GET(self):
        u = urlparse(self.path)
        partes = [p for p in u.path.lower().split("/") if p]
        if len(partes) == 2 and partes[0] == "eticket" and partes[1] in RUTAS_EVENTOS:
            q = {k: v[0] for k, v in parse_qs(u.query, keep_blank_values=True).items()}
            if q.get("pMerchantKey", "").upper() != COMERCIO:
                return self._responde(200, _mensaje("401", "Comercio No Autorizado"))
            return self._responde(200, RUTAS_EVENTOS[partes[1]](q))
        self._responde(404, {"error": True, "message": "No Existe"})

    def do_POST(self):
        partes = [p for p in urlparse(self.path).path.lower().split("/") if p]
        cuerpo = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        if len(partes) == 3 and partes[0] == "seguros" and partes[2] == "afiliacion":
            token = (self.headers.get("Authorization") or "").replace("Token ", "", 1).strip()
            return self._responde(*afiliacion(partes[1], token, cuerpo))
        self._responde(404, {"error": True, "message": "No Existe"})

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", PUERTO), Manejador).serve_forever()
