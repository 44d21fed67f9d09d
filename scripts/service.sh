#!/usr/bin/env bash
# The web service: `bash scripts/service.sh start|stop`.
# start builds meltavan, lays out the site in run/site (Service.asmx, web.config, bin/), runs
# fastcgi-mono-server4 on 127.0.0.1:$LANLATRA_FCGI_PORT (default 9011) behind nginx on $LANLATRA_PORT
# (default 8080) and waits until http://127.0.0.1:$LANLATRA_PORT/PELNOVIA/Service.asmx answers.
# stop ends the two processes start recorded in run/*.pid.
set -euo pipefail
cd "$(dirname "$0")/.."
repo=$(pwd)
run=$repo/run
port=${LANLATRA_PORT:-8080}
fcgi=${LANLATRA_FCGI_PORT:-9011}

stop() {
  for p in nginx fastcgi; do
    if [ -f "$run/$p.pid" ]; then
      kill "$(cat "$run/$p.pid")" 2>/dev/null || true
      rm -f "$run/$p.pid"
    fi
  done
}

start() {
  stop
  if curl -s -o /dev/null "http://127.0.0.1:$port/"; then echo "port $port is taken by another server" >&2; return 1; fi
  dotnet build meltavan/meltavan.csproj -nologo -v q
  rm -rf "$run/site"
  mkdir -p "$run/site/bin" "$run/tmp/nginx"
  cp meltavan/site/Service.asmx meltavan/site/web.config "$run/site/"
  cp meltavan/bin/Debug/net48/*.dll "$run/site/bin/"

  MONO_IOMAP=all TMPDIR=$run/tmp nohup fastcgi-mono-server4 /applications=/PELNOVIA:"$run/site" \
    /socket=tcp:127.0.0.1:"$fcgi" >"$run/fastcgi.log" 2>&1 &
  echo $! >"$run/fastcgi.pid"

  cat >"$run/nginx.conf" <<EOF
daemon off;
# The workers write large request bodies to run/tmp, which may sit where only root can go.
user root;
pid $run/nginx-master.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run/tmp/nginx/body;
  fastcgi_temp_path $run/tmp/nginx/fastcgi;
  proxy_temp_path $run/tmp/nginx/proxy;
  uwsgi_temp_path $run/tmp/nginx/uwsgi;
  scgi_temp_path $run/tmp/nginx/scgi;
  server {
    listen $port;
    root $run/site;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
EOF
  nohup nginx -c "$run/nginx.conf" >"$run/nginx.log" 2>&1 &
  echo $! >"$run/nginx.pid"

  for _ in $(seq 1 120); do
    kill -0 "$(cat "$run/fastcgi.pid")" 2>/dev/null && kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null || break
    if curl -sf -o /dev/null "http://127.0.0.1:$port/PELNOVIA/Service.asmx?wsdl"; then
      echo "web service: http://127.0.0.1:$port/PELNOVIA/Service.asmx"
      return 0
    fi
    sleep 1
  done
  echo "web service did not answer; see $run/fastcgi.log and $run/nginx-error.log" >&2
  return 1
}

case "${1:-}" in
  start) start ;;
  stop) stop ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
