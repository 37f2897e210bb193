#!/bin/bash
# Stops what scripts/start.sh started.
run=/tmp/backend-run
[ -f $run/nginx.pid ] && nginx -c $run/nginx.conf -s stop 2>/dev/null
for p in $run/*.pid; do
  [ -f "$p" ] && kill $(cat "$p") 2>/dev/null
  rm -f "$p"
done
exit 0
