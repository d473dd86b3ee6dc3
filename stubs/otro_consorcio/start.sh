#!/bin/bash
# Starts "the other consortium" (C02 in 01GN / 02GN of the seed): a second instance of this same
# service, for the jobs that read another consortium's ticket, winner or lottery group (LTD1 / LTD4,
# LGS, LGA / LGAP). It answers on http://127.0.0.1:8081/WSNL.asmx (nginx) through fastcgi on
# 127.0.0.1:9001, from its own copy of the web folder (run/oc/web: WSNL.asmx, bin/ of the build, and a
# Web.config naming its own database telrevio_oc), over database telrevio_oc: db/ loaded plus
# overlay.sql (beside this script), which makes it C02 and gives it station OC01 with a ticket and the
# lottery group OCG.
# In the background and idempotent: when it already answers, nothing is done. It builds the service
# first when src/TELREVIO/bin has no build. `bash stubs/otro_consorcio/start.sh stop` stops it.
set -e
cd "$(dirname "$0")/../.."
ROOT=$PWD
RUN=$ROOT/run/oc
DB=telrevio_oc
stop() { bash host.sh stop "$RUN"; }
responde() {
  python3 -c "import urllib.request; urllib.request.urlopen('http://127.0.0.1:8081/WSNL.asmx/RecibeCMD?ID=', timeout=60)" 2>/dev/null
}
if [ "$1" = stop ]; then stop; exit 0; fi
responde && exit 0
stop
pg_ctlcluster "$(ls /etc/postgresql | sort -V | tail -1)" main start 2>/dev/null || true
bash db/load.sh $DB
PGPASSWORD=telrevio psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U telrevio -d $DB -f stubs/otro_consorcio/overlay.sql > /dev/null
[ -f src/TELREVIO/bin/TELREVIO.dll ] || dotnet build TELREVIO.csproj -v q -nologo
rm -rf "$RUN/web"
mkdir -p "$RUN/web"
cp -r src/TELREVIO/WSNL.asmx src/TELREVIO/bin "$RUN/web/"
sed -e "s/Initial Catalog=telrevio;/Initial Catalog=$DB;/g" -e "s/Database=telrevio;/Database=$DB;/g" \
  src/TELREVIO/Web.config > "$RUN/web/Web.config"
bash host.sh "$RUN/web" 8081 9001 "$RUN"
