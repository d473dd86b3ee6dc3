#!/bin/bash
# Starts the program: PostgreSQL, the database from db/ (loaded the first time), the build, and the
# web service in Mono's ASP.NET host (fastcgi-mono-server4) behind nginx, on http://127.0.0.1:8080/.
# `bash start.sh stop` stops the host.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/run
stop() {
  bash host.sh stop "$RUN"
  if [ "$1" = stop ]; then bash stubs/otro_consorcio/start.sh stop; fi
}
stop "$1"
[ "$1" = stop ] && exit 0
pg_ctlcluster "$(ls /etc/postgresql | sort -V | tail -1)" main start 2>/dev/null || true
if ! su postgres -c "psql -tAc \"select 1 from pg_database where datname='telrevio'\"" | grep -q 1; then
  bash db/load.sh telrevio
fi
dotnet build TELREVIO.csproj -v q -nologo
# the stand-ins of the servers outside the project, the other consortium's instance (:8081) among them
for s in stubs/*/start.sh; do bash "$s"; done
bash host.sh "$ROOT/src/TELREVIO" 8080 9000 "$RUN"   # returns once RecibeCMD answers
echo "RecibeCMD: http://127.0.0.1:8080/WSNL.asmx/RecibeCMD?ID=..."
