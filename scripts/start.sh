#!/bin/bash
# Starts the program: PostgreSQL with the fax server's data (stubs/gartevio.sql, loaded anew),
# the stand-ins (stubs/), then prints the login URL.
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
echo "http://127.0.0.1:8080/AP4/login.aspx"
