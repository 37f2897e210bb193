#!/bin/bash
# Starts the program: the stand-ins (stubs/), then prints the login URL.
# Installs what is missing and builds first. scripts/stop.sh stops what this started.
set -e
cd "$(dirname "$0")/.."
root=$(pwd)
run=/tmp/backend-run
mkdir -p $run
bash scripts/install.sh
dotnet build BackEnd.slnx -nologo -v q
dotnet build stubs/StandIns -nologo -v q

up() { (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; }
wait_port() { for i in $(seq 1 120); do up $1 && return 0; sleep 0.5; done; echo "port $1 did not open" >&2; return 1; }

if ! up 8081; then
  nohup dotnet stubs/StandIns/bin/Debug/net10.0/StandIns.dll > $run/standins.log 2>&1 &
  echo $! > $run/standins.pid
fi
wait_port 8081
echo "http://127.0.0.1:8080/AP4/login.aspx"
