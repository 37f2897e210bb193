#!/bin/bash
# Stops what scripts/start.sh started.
run=/tmp/backend-run
for p in $run/*.pid; do
  [ -f "$p" ] && kill $(cat "$p") 2>/dev/null
  rm -f "$p"
done
exit 0
