#!/usr/bin/env bash
# Starts WLS-Manager on this machine against the stand-in board: builds what is not built, joins
# the board (Board.exe) to a pseudo-terminal with socat as $WLS_PORT (default /dev/ttyUSB0), and
# runs the program under Mono with the modem-line and user32.dll stand-ins, under Xvfb where there
# is no DISPLAY. "bash stubs/run.sh test" runs the tests with the same stand-ins instead.
set -euo pipefail
cd "$(dirname "$0")/.."

if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x800x24" bash "$PWD/stubs/run.sh" "$@"
fi

dotnet build tests -nologo -v q
stubs=$PWD/stubs/bin/Debug/net48
export LD_LIBRARY_PATH=$stubs${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}

if [ "${1:-}" = test ]; then
    WLS_STUBS=$stubs LD_PRELOAD=$stubs/libptyioctl.so dotnet test tests --no-build
    exit
fi

port=${WLS_PORT:-/dev/ttyUSB0}
if [ -e "$port" ] && [ ! -L "$port" ]; then
    echo "$port is a real port here; set WLS_PORT to a free name" >&2
    exit 1
fi
socat pty,raw,echo=0,link="$port" EXEC:"mono $stubs/Board.exe $stubs/board.sav" &
board=$!
sleep 1
LD_PRELOAD=$stubs/libptyioctl.so mono src/bin/Debug/net48/IAPTool.exe || true
kill $board
