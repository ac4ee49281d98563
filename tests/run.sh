#!/usr/bin/env bash
# Builds everything and runs all tests under Mono, with the database stand-in running.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/start-db.sh
dotnet build tests -nologo -v q
pakiety=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
mono "$pakiety/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/net48/Tests.dll "$@"
