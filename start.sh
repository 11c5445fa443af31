#!/usr/bin/env bash
# Starts the exam client with its stand-ins: builds stubs/win32 (Windows calls) and puts
# stubs/netsh (firewall) first on PATH. With no display, it runs under Xvfb with a window
# manager, since a borderless maximized window needs one. The client must be built first
# (dotnet build Security.slnx, or ./test.sh).
set -e
cd "$(dirname "$0")"
gcc -shared -fPIC -o stubs/win32/libwin32.so stubs/win32/win32.c
export PATH="$PWD/stubs/netsh:$PATH" LD_LIBRARY_PATH="$PWD/stubs/win32"
CLIENT=001_NatureClient/bin/Debug/net48/Nature.Client.exe
if [ -n "$DISPLAY" ]; then
    exec mono "$CLIENT"
fi
exec xvfb-run -a -s "-screen 0 1280x800x24" sh -c "openbox >/dev/null 2>&1 & mono $CLIENT"
