#!/usr/bin/env bash
# Runs a command beside the stand-in server (stubs/server.py): starts the server on a loopback port
# (STANDIN_PORT, default 8765) when none answers there, points http_proxy at it, sets
# MONO_IOMAP=all, runs the command and stops the server it started.
set -u
here=$(cd "$(dirname "$0")" && pwd)
port=${STANDIN_PORT:-8765}
answers() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
started=
if ! answers; then
  python3 "$here/server.py" --port "$port" &
  started=$!
  for _ in $(seq 50); do answers && break; sleep 0.1; done
fi
export http_proxy="http://127.0.0.1:$port" MONO_IOMAP=all
"$@"
rc=$?
[ -n "$started" ] && kill "$started"
exit $rc
