#!/usr/bin/env bash
# Builds every project and runs the tests with xunit's console runner under Mono and Xvfb.
# Extra arguments go to xunit.console.exe (e.g. -namespace FenteTix.Tests.Gis).
# The last line printed is "N passed, N failed"; the exit code is non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build FenteTix.slnx -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
out=tests/FenteTix.Tests/bin/Debug
rm -f "$out/results.xml"
# The code builds Windows paths (Application.StartupPath + "\\data\\gis\\..."); Mono maps them.
export MONO_IOMAP=all
# Mono's ASP.NET settings map (of no use here) is not safe for the tests' threads reading settings at once:
# one run's HttpWebRequest failed to start, and every web request after it with it.
export MONO_ASPNET_INHIBIT_SETTINGSMAP=1
# Mono keeps the machine registry (HKLM) in files: here under the build output, not /etc/mono.
export MONO_REGISTRY_PATH="$PWD/$out/registry"
xvfb-run -a mono "$out/xunit.console.exe" "$out/FenteTix.Tests.dll" -noshadow -xml "$out/results.xml" "$@" &
runner=$!
# Under Mono a sound still playing (no sound device here) can keep the runner from exiting once
# every test has run and results.xml is written: then it is ended. A run that hangs is ended after
# 30 minutes (the whole run takes under 3), and counts as failed.
SECONDS=0
while kill -0 $runner 2>/dev/null; do
    if [ -s "$out/results.xml" ] || [ $SECONDS -gt 1800 ]; then
        [ -s "$out/results.xml" ] && sleep 10 || echo "The tests did not end within 30 minutes."
        pkill -f "xunit.console.exe $out/FenteTix.Tests.dll" || true
        break
    fi
    sleep 2
done
wait $runner
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find('assembly')
    passed, failed = int(a.get('passed')), int(a.get('failed')) + int(a.get('errors', 0))
except Exception:
    passed, failed = 0, 1
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or not passed else 0)
PY
