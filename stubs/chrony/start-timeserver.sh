#!/usr/bin/env bash
# Starts the stand-in time server (chronyd serving this machine's clock on 127.0.0.1) unless it already runs.
conf="$(cd "$(dirname "$0")" && pwd)/chrony.conf"
pid=$(cat /tmp/sudoku16-chronyd.pid 2>/dev/null)
if [ -n "$pid" ] && kill -0 "$pid" 2>/dev/null; then exit 0; fi
chronyd -x -f "$conf"
