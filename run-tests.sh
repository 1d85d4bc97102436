#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, then runs the tests with xunit's console runner under mono
# (on a virtual X display, since the tests open the program's forms).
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
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
timeout 1500 xvfb-run -a mono "$runner" install/ZALDEREN/Bin/CSNorleFen.Tests.dll -noshadow "$@"
