#!/bin/bash
# Serves a web folder of this service (WSNL.asmx, Web.config, bin/) with Mono's ASP.NET
# (fastcgi-mono-server4) behind nginx, both on 127.0.0.1, in the background, and waits until it answers:
#   bash host.sh WEB PORT FASTCGI_PORT RUN   (nginx.conf, pid files and logs go into RUN)
#   bash host.sh stop RUN
set -e
if [ "$1" = stop ]; then
  RUN=$2
  [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
  [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
  rm -f "$RUN"/*.pid
  exit 0
fi
WEB=$1; PORT=$2; FCGI=$3; RUN=$4
export MONO_IOMAP=all
mkdir -p "$RUN/tmp"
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
    listen 127.0.0.1:$PORT;
    root $WEB;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI;
    }
  }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$FCGI > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf"
# The first request loads the configuration (Chequea_Act) and compiles the page: it can take a while.
for i in $(seq 60); do
  python3 -c "import urllib.request; urllib.request.urlopen('http://127.0.0.1:$PORT/WSNL.asmx/RecibeCMD?ID=', timeout=60)" 2>/dev/null && exit 0
  sleep 2
done
echo "the service did not answer on $PORT (see $RUN/fastcgi.log)" >&2
exit 1
