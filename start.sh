#!/usr/bin/env bash
# Starts the stand-ins (licence server, news server, simulator, AI console) and then the program from its Bin folder.
# The simulator stand-in goes first: it clears the shared-memory link that the program then opens.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
export CSRS_LICENCE_SERVER="${CSRS_LICENCE_SERVER:-http://127.0.0.1:8766}"
python3 stubs/licence/licence_server.py "${CSRS_LICENCE_SERVER##*:}" &
licence=$!
export CSRS_NEWS_SERVER="${CSRS_NEWS_SERVER:-http://127.0.0.1:8767}"
python3 stubs/news/news_server.py "${CSRS_NEWS_SERVER##*:}" &
news=$!
mono stubs/sim/bin/Debug/net48/SimStandIn.exe &
sleep 1
mono stubs/aiconsole/bin/Debug/net48/AIConsoleStandIn.exe &
cd install/ZALDEREN/Bin
if [ -n "${DISPLAY:-}" ]; then
    mono CSNorleFen.exe
else
    xvfb-run -a -s "-screen 0 1600x1000x24" mono CSNorleFen.exe
fi
kill "$licence" "$news" 2>/dev/null
