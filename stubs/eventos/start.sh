#!/bin/bash
# Starts the event-ticket provider and insurers stand-in (servidor.py) in the background on
# 127.0.0.1:8095, unless it already answers there.
cd "$(dirname "$0")"
responde() { python3 -c "import socket; socket.create_connection(('127.0.0.1', 8095), 1).close()" 2>/dev/null; }
responde && exit 0
nohup python3 servidor.py > servidor.log 2>&1 &
echo $! > servidor.pid
for i in $(seq 1 50); do responde && exit 0; sleep 0.1; done
echo "stubs/eventos: the stand-in did not start (see stubs/eventos/servidor.log)" >&2
exit 1
