#!/bin/bash
# Starts the program: PostgreSQL with the fax server's data (stubs/gartevio.sql, loaded anew),
# the stand-ins (stubs/), the web app (fastcgi-mono-server4 behind nginx, at /AP4 on
# 127.0.0.1:8080), then prints the login URL.
# Installs what is missing and builds first; stops what an earlier start left running.
set -e
cd "$(dirname "$0")/.."
root=$(pwd)
run=/tmp/backend-run
mkdir -p $run
bash scripts/install.sh
bash scripts/stop.sh
dotnet build BackEnd.slnx -nologo -v q
dotnet build stubs/StandIns -nologo -v q
dotnet build stubs/Mfp -nologo -v q

up() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
wait_port() { for i in $(seq 1 120); do up $1 && return 0; sleep 0.5; done; echo "port $1 did not open" >&2; return 1; }

pg_ctlcluster 15 main start 2>/dev/null || true
wait_port 5432
sql() { su postgres -c "psql -qtA -c \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='welsarix'")" = 1 ] || sql "CREATE ROLE welsarix LOGIN PASSWORD 'welsarix'"
sql "DROP DATABASE IF EXISTS gartevio WITH (FORCE)"
sql "CREATE DATABASE gartevio OWNER welsarix"
sql "ALTER DATABASE gartevio SET search_path = dbo, public"
PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=welsarix psql -h 127.0.0.1 -U welsarix -d gartevio -q -v ON_ERROR_STOP=1 -f stubs/gartevio.sql > /dev/null

nohup dotnet stubs/StandIns/bin/Debug/net10.0/StandIns.dll > $run/standins.log 2>&1 &
echo $! > $run/standins.pid
wait_port 8081
wait_port 1433

site=$root/006_WelsaRix/src
mkdir -p /tmp/welsarix/store /tmp/welsarix/ftp $site/JFS $site/Scan $site/doc
# The scan service stores into Scan, the pages read scan: one folder under both names.
ln -sfn Scan $site/scan
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/AP4:$site /socket=tcp:127.0.0.1:9000 > $run/fastcgi.log 2>&1 &
echo $! > $run/fastcgi.pid
# The code writes the Windows form of a cookieless session path, /(S(id))/; Mono reads /(id)/.
# Mono writes a form's action relative to the path without the session (../AP4/page.aspx),
# which a browser resolves outside the session: the page's own name is what it means.
cat > $run/nginx.conf <<NGINX
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log off;
  client_max_body_size 64m;
  server {
    listen 127.0.0.1:8080;
    root $site;
    location /AP4/ {
      rewrite "^/AP4/\\(S\\(([^)/]+)\\)\\)/(.*)\$" "/AP4/(\$1)/\$2" last;
      fastcgi_pass 127.0.0.1:9000;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      sub_filter 'action="../AP4/' 'action="';
    }
  }
}
NGINX
nginx -c $run/nginx.conf
wait_port 9000
wait_port 8080
echo "http://127.0.0.1:8080/AP4/login.aspx"
