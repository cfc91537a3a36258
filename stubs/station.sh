#!/usr/bin/env bash
# Starts the stand-in for the DCC command station (station.py, a device's stand-in) on a
# pseudo-terminal linked at PORT, then runs COMMAND with libptyserial.so preloaded so that Mono's
# SerialPort can open it; the station stops when COMMAND ends. Without COMMAND it runs until stopped.
# Usage: stubs/station.sh [PORT [COMMAND...]]   (PORT defaults to /dev/ttyUSB0)
# The inputs file and the log: $STATION_INPUTS (default ./inputs.txt), $STATION_LOG (./station.log).
set -u
here=$(cd "$(dirname "$0")" && pwd)
export STATION_PORT=${1:-/dev/ttyUSB0}
shift
export STATION_INPUTS=$(realpath -m "${STATION_INPUTS:-inputs.txt}")
export STATION_LOG=$(realpath -m "${STATION_LOG:-station.log}")
gcc -shared -fPIC -o "$here/libptyserial.so" "$here/ptyserial.c" -ldl || exit 1
rm -f "$STATION_PORT"
socat PTY,link="$STATION_PORT",raw,echo=0 EXEC:"python3 $here/station.py $STATION_INPUTS $STATION_LOG" &
station=$!
trap 'kill $station 2>/dev/null' EXIT
while [ ! -e "$STATION_PORT" ]; do sleep 0.1; done
[ $# -gt 0 ] || { wait $station; exit; }
LD_PRELOAD="$here/libptyserial.so" "$@"
