#!/bin/bash
# Builds the kernel and its tests, runs the tests under Mono with the xunit console runner, and
# ends with one line "N passed, N failed".
set -u
cd "$(dirname "$0")/.."
dotnet build tests/LorlaRel.NDK.Tests.csproj -c Release -nologo -v:q || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
out=tests/bin/Release/net48
export MONO_IOMAP=all
# the PostgreSQL of the libpq test; libpq finds it through these variables
export PGHOST=127.0.0.1 PGPORT=54329 PGUSER=ndk PGDATABASE=postgres
bash tests/pgserver.sh || echo "tests/pgserver.sh: PostgreSQL did not start"
xvfb-run -a mono "$runner" "$out/LorlaRel.NDK.Tests.dll" -noshadow -noappdomain -xml "$out/results.xml" | grep -v "^\s*$" | tail -40
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find('assembly')
    passed, failed = int(a.get('passed')), int(a.get('failed')) + int(a.get('errors', '0'))
except Exception as e:
    passed, failed = 0, 1
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or passed == 0 else 0)
PY
