#!/bin/bash
# The README's test command: builds the service and its tests and runs them on Mono against a
# database loaded from db/ (telrevio_test, made afresh by the tests themselves).
set -e
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
for s in stubs/*/start.sh; do bash "$s"; done   # the stand-ins of the servers outside the project
mkdir -p run
set +e
dotnet test tests/TELREVIO.Tests/TELREVIO.Tests.csproj --logger "console;verbosity=normal" "$@" | tee run/tests.log
rc=${PIPESTATUS[0]}
awk '/^ *Passed: /{p=$2} /^ *Failed: /{f=$2} END{printf "%d passed, %d failed\n", p, f}' run/tests.log
exit $rc
