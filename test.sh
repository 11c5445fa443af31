#!/usr/bin/env bash
# Builds everything and runs all tests: starts Redis and the web-service stand-in on 127.0.0.1,
# runs the tests under Xvfb (the client's tests need a display), stops what it started.
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/win32/libwin32.so stubs/win32/win32.c
dotnet build Security.slnx

REDIS_PORT=6391
STUB_PORT=8791
OUTBOX=$(mktemp)
redis-server --bind 127.0.0.1 --port $REDIS_PORT --save "" --appendonly no >/dev/null &
REDIS_PID=$!
# the stand-in checks map signatures with the secret key MapUtil signs with
mono stubs/ServiceStub/bin/Debug/net48/ServiceStub.exe http://127.0.0.1:$STUB_PORT/ YOUR_QQMAP_SECRET_KEY "$OUTBOX" &
STUB_PID=$!
trap 'kill $REDIS_PID $STUB_PID 2>/dev/null; rm -f "$OUTBOX"' EXIT
for i in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/$REDIS_PORT && exec 3<>/dev/tcp/127.0.0.1/$STUB_PORT) 2>/dev/null && break
    sleep 0.2
done

export NATURE_REDIS=127.0.0.1:$REDIS_PORT NATURE_SERVICE=http://127.0.0.1:$STUB_PORT NATURE_OUTBOX=$OUTBOX
export PATH="$PWD/stubs/netsh:$PATH" LD_LIBRARY_PATH="$PWD/stubs/win32"
xvfb-run -a dotnet test Security.slnx --no-build
