#!/bin/bash
# Starts はつかん the way its user starts it, with the stand-ins from stubs/ that this machine
# needs in place of Windows: builds it, then runs Evnovex.exe under Mono (paths with backslashes
# under MONO_IOMAP=all), under xvfb-run when no display is set.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$ROOT/Evnovex.slnx" -nologo -v q > /dev/null

export MONO_IOMAP=all
# The WebView2 stand-in's browser: Debian's chromium.
export WEBVIEW2_BROWSER_EXECUTABLE_FOLDER=/usr/bin

cd "$ROOT/007_Evnovex/bin/Debug"
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a -s "-screen 0 1600x1000x24" mono Evnovex.exe
fi
exec mono Evnovex.exe
