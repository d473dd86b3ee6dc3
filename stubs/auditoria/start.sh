#!/bin/bash
# Stand-in for the provider audit, a process outside this program: while it runs, it stamps
# reg9224z (the audit's last run, which a service payment requires within the last ten minutes) of
# each database in $AUDITORIA_BD (default: the start command's telrevio and the other consortium's
# telrevio_oc) every minute. In the background, unless it already runs;
# `bash stubs/auditoria/start.sh stop` stops it, and payments are refused ten minutes later.
DIR=/tmp/telrevio-auditoria
mkdir -p "$DIR"
corre() { [ -f "$DIR/auditoria.pid" ] && kill -0 "$(cat "$DIR/auditoria.pid")" 2>/dev/null; }
if [ "$1" = stop ]; then
  corre && kill "$(cat "$DIR/auditoria.pid")"
  rm -f "$DIR/auditoria.pid"
  exit 0
fi
if [ "$1" = audita ]; then
  while true; do
    for db in ${AUDITORIA_BD:-telrevio telrevio_oc}; do
      PGPASSWORD=telrevio psql -q -h 127.0.0.1 -U telrevio -d "$db" -c "update reg9224z set ult_fecha_9224z = getdate()"
    done
    sleep 60
  done
fi
corre && exit 0
nohup bash "$0" audita > "$DIR/auditoria.log" 2>&1 < /dev/null &
echo $! > "$DIR/auditoria.pid"
