#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests with xunit's console runner under mono
# (on a virtual X display, since the tests open the program's forms) and prints 'N passed, N failed'.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/CSNorleFen.Tests.csproj -nologo -v q
# Packs the plain data sources of data/ into the install tree (ZALDEREN.cz, dranebex.cz, map packs).
dotnet build tools/pack/pack.csproj -nologo -v q
mono tools/pack/bin/pack.exe data install
# The device tool-chain stand-ins, where the uploaders look for them.
bash stubs/arduino/install.sh install/ZALDEREN/Core/A1612 >/dev/null
for p in stubs/*/*.csproj; do
    if [ -e "$p" ]; then dotnet build "$p" -nologo -v q; fi
done
export MONO_IOMAP=all
# The tests play, save and register as a user does: the user's folders are temporary ones, and the install
# tree's data are put back as the build made them when the tests end.
export XDG_DATA_HOME=$(mktemp -d) XDG_CONFIG_HOME=$(mktemp -d)
tar -C install --exclude=./ZALDEREN/Bin -cf "$XDG_DATA_HOME.tar" .
trap 'find install install/ZALDEREN -mindepth 1 -maxdepth 1 ! -name ZALDEREN ! -name Bin -exec rm -rf {} +;
      tar -C install -xf "$XDG_DATA_HOME.tar"; rm -rf "$XDG_DATA_HOME" "$XDG_DATA_HOME.tar" "$XDG_CONFIG_HOME"' EXIT
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# Each test class runs in a process of its own: a class may start the whole program, which holds one
# main window, one simulator link and one AI link per process.
passed=0; failed=0; status=0
for class in $(sed -n 's/^ *public class \([A-Za-z]*Tests\)\b.*/\1/p' tests/*.cs); do
    log=$(mktemp)
    rc=0
    timeout 300 xvfb-run -a mono "$runner" install/ZALDEREN/Bin/CSNorleFen.Tests.dll -noshadow \
        -class "CSNorleFen.Tests.$class" "$@" > "$log" 2>&1 || rc=$?
    cat "$log"
    summary=$(grep -E "Total: [0-9]+" "$log" | tail -1 || true)
    if [ -z "$summary" ]; then echo "$class: the runner ended without a summary (exit $rc)"; failed=$((failed + 1)); fi
    [ "$rc" -eq 0 ] || status=1
    t=$(echo "$summary" | sed -n 's/.*Total: \([0-9]*\).*/\1/p'); f=$(echo "$summary" | sed -n 's/.*Failed: \([0-9]*\).*/\1/p')
    e=$(echo "$summary" | sed -n 's/.*Errors: \([0-9]*\).*/\1/p')
    passed=$((passed + ${t:-0} - ${f:-0} - ${e:-0})); failed=$((failed + ${f:-0} + ${e:-0}))
    rm -f "$log"
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && exit $status || exit 1
