#!/bin/bash
# Starts the Hacienda stand-in (hacienda.py) in the background on http://127.0.0.1:8094/, unless it
# already answers there, and makes the client certificate that the program loads before each request
# (01GN cert_file_name_01GN = /tmp/telrevio-hacienda/cliente.pfx, password key_a_01GN = CLAVEPFX):
# a self-signed test certificate, made here with openssl, never committed.
# `bash stubs/hacienda/start.sh stop` stops it.
set -e
cd "$(dirname "$0")"
DIR=/tmp/telrevio-hacienda
PORT=8094
mkdir -p "$DIR"
if [ "$1" = stop ]; then
  [ -f "$DIR/hacienda.pid" ] && kill "$(cat "$DIR/hacienda.pid")" 2>/dev/null || true
  rm -f "$DIR/hacienda.pid"
  exit 0
fi
if [ ! -f "$DIR/cliente.pfx" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=telrevio-hacienda-cliente" \
    -keyout "$DIR/cliente.key" -out "$DIR/cliente.crt" 2>/dev/null
  # Mono reads PKCS#12 files with the SHA1/3DES algorithms only (not OpenSSL 3's default).
  openssl pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -passout pass:CLAVEPFX \
    -inkey "$DIR/cliente.key" -in "$DIR/cliente.crt" -out "$DIR/cliente.pfx"
fi
responde() { python3 -c "import socket,sys; socket.create_connection(('127.0.0.1', $PORT), 1)" 2>/dev/null; }
responde && exit 0
nohup python3 hacienda.py --port $PORT --usuario HACIENDA --clave CLAVEH > "$DIR/hacienda.log" 2>&1 &
echo $! > "$DIR/hacienda.pid"
for i in $(seq 50); do responde && exit 0; sleep 0.1; done
echo "hacienda stand-in did not start (see $DIR/hacienda.log)" >&2
exit 1
