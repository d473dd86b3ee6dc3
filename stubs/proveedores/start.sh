#!/bin/bash
# Starts the provider stand-ins in the background on 127.0.0.1: MIDAS :8091, LN :8092, UTD :8093
# (midas.py, ln.py, utd.py). A port that already answers is left as it is, so running it again is
# harmless. Their logs go to $PROVEEDORES_LOG (default /tmp/telrevio_proveedores).
cd "$(dirname "$0")"
log=${PROVEEDORES_LOG:-/tmp/telrevio_proveedores}
mkdir -p "$log"
responde() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
for p in midas:8091 ln:8092 utd:8093; do
  n=${p%%:*}; port=${p##*:}
  responde "$port" || nohup python3 "$n.py" "$port" >"$log/$n.log" 2>&1 </dev/null &
done
for port in 8091 8092 8093; do
  for i in $(seq 50); do responde "$port" && break; sleep 0.1; done
  responde "$port" || { echo "stand-in on port $port did not start (see $log)" >&2; exit 1; }
done
