#!/usr/bin/env bash
# Builds everything, starts the update service, runs all tests on a virtual display, stops the service.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build WebUpdate.slnx
bash WebUpdate/start.sh &
trap 'kill %1' EXIT
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/Update.asmx && break; sleep 1; done
xvfb-run -a mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/WebUpdate.Tests.dll
