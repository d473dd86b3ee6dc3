#!/bin/bash
# Starts the program: PostgreSQL, the database from db/ (loaded the first time), the build, and the
# web service in Mono's ASP.NET host (fastcgi-mono-server4) behind nginx, on http://127.0.0.1:8080/.
# `bash start.sh stop` stops the host.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/run
export MONO_IOMAP=all
stop() {
  [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
  [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
  rm -f "$RUN"/*.pid
  if [ "$1" = stop ]; then bash tests/otro_consorcio/start.sh stop; fi
}
stop "$1"
[ "$1" = stop ] && exit 0
mkdir -p "$RUN/tmp"
pg_ctlcluster "$(ls /etc/postgresql | sort -V | tail -1)" main start 2>/dev/null || true
if ! su postgres -c "psql -tAc \"select 1 from pg_database where datname='telrevio'\"" | grep -q 1; then
  bash db/load.sh telrevio
fi
dotnet build TELREVIO.csproj -v q -nologo
for s in stubs/*/start.sh; do bash "$s"; done   # the stand-ins of the servers outside the project
bash tests/otro_consorcio/start.sh              # the other consortium: a second instance, on :8081
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events { worker_connections 64; }
http {
  access_log off;
  client_body_temp_path $RUN/tmp; fastcgi_temp_path $RUN/tmp; proxy_temp_path $RUN/tmp;
  uwsgi_temp_path $RUN/tmp; scgi_temp_path $RUN/tmp;
  server {
    listen 127.0.0.1:8080;
    root $ROOT/src/TELREVIO;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$ROOT/src/TELREVIO" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf"
echo "RecibeCMD: http://127.0.0.1:8080/WSNL.asmx/RecibeCMD?ID=..."
