#!/usr/bin/env bash
# ./site.sh test   build, load the database, start the site, run the tests, stop
# ./site.sh start  build, load the database and serve http://127.0.0.1:8080/signin.aspx until Ctrl-C
# ./site.sh stop   stop the site
set -e
cd "$(dirname "$0")"
root=$(pwd)
run=/tmp/enterprise-site
sql() { PGOPTIONS="-c client_min_messages=warning" runuser -u postgres -- psql -q -v ON_ERROR_STOP=1 "$@"; }

build() {
  dotnet build stubs -nologo -v q
}

load_db() {
  pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start
  sql -c "DROP DATABASE IF EXISTS enterprise" -c "DROP ROLE IF EXISTS enterprise" \
      -c "CREATE ROLE enterprise LOGIN PASSWORD 'enterprise'" -c "CREATE DATABASE enterprise"
  cat db/schema.sql db/sample.sql | sql -d enterprise
}

start() {
  stop
  mkdir -p $run
  cat > $run/nginx.conf <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  client_max_body_size 20m;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $root/src;
    location / {
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
  fastcgi-mono-server4 /applications=/:$root/src /socket=tcp:127.0.0.1:9000 > $run/mono.log 2>&1 &
  echo $! > $run/mono.pid
  nginx -c $run/nginx.conf -p $run 2>/dev/null
  for i in $(seq 120); do
    curl -sf -o /dev/null http://127.0.0.1:8080/signin.aspx && return 0
    sleep 1
  done
  echo "the site did not start: see $run/mono.log" >&2
  return 1
}

stop() {
  [ -f $run/nginx.pid ] && nginx -c $run/nginx.conf -p $run -s stop 2>/dev/null || true
  [ -f $run/mono.pid ] && kill $(cat $run/mono.pid) 2>/dev/null || true
  rm -f $run/nginx.pid $run/mono.pid
}

case "$1" in
  test)
    build; load_db; start
    trap stop EXIT
    dotnet test tests -nologo
    ;;
  start)
    build; load_db; start
    trap stop EXIT INT TERM
    echo "Serving http://127.0.0.1:8080/signin.aspx (Ctrl-C stops)"
    wait
    ;;
  stop) stop ;;
  *) echo "usage: $0 test|start|stop" >&2; exit 2 ;;
esac
