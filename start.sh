#!/usr/bin/env bash
# Starts the FenteTix client: builds it if needed, then runs FenteTix.exe under Mono
# (under xvfb-run when there is no display). Arguments go to FenteTix.exe.
set -euo pipefail
cd "$(dirname "$0")"
exe=016_orgfentetixclientmain/bin/Debug/FenteTix.exe
dotnet build 016_orgfentetixclientmain/org.fentetix.client.main.csproj -nologo -v q -clp:ErrorsOnly
# The code builds Windows paths (Application.StartupPath + "\\configSettings\\..."); Mono maps them.
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono "$exe" "$@"
fi
exec mono "$exe" "$@"
