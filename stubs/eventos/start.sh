#!/bin/bash
# Starts the event-ticket provider and insurers stand-in (servidor.py) in the background on
# 127.0.0.1:8095. If the port already answers it is left as it is, so running it again is harmless.
# Its log goes to $EVENTOS_LOG (default /tmp/telrevio_eventos).
cd "$(dirname "$0")"
log=${EVENTOS_LOG:-/tmp/telrevio_eventos}
mkdir -p "$log"
responde() { (exec 3<>"/dev/tcp/127.0.0.1/8095") 2>/dev/null; }
responde || nohup python3 servidor.py >"$log/servidor.log" 2>&1 </dev/null &
for i in $(seq 50); do responde && exit 0; sleep 0.1; done
echo "stand-in on port 8095 did not start (see $log)" >&2
exit 1
