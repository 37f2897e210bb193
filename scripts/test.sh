#!/bin/bash
# Builds and starts the program (scripts/start.sh), then runs the xunit tests under Mono, one at a
# time (they share the site and its database);
# ends with "N passed, N failed".
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
bash scripts/start.sh
out=tests/BackEnd.Tests/bin/Debug/net48
set +e
mono "$out/runner/xunit.console.exe" "$out/BackEnd.Tests.dll" -noshadow -parallel none -xml /tmp/backend-tests.xml "$@"
rc=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('/tmp/backend-tests.xml').getroot().find('assembly')
total, failed = int(a.get('total')), int(a.get('failed')) + int(a.get('errors', 0))
print('%d passed, %d failed' % (total - failed - int(a.get('skipped')), failed))
PY
exit $rc
