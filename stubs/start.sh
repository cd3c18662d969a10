#!/bin/bash
# Starts はつかん the way its user starts it, with the stand-ins from stubs/ that this machine
# needs in place of Windows: builds it, starts the update FTP server, then runs Evnovex.exe
# under Mono (paths with backslashes under MONO_IOMAP=all), under xvfb-run when no display is set.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
NEED=""
for p in mono-complete libsqlite3-0 xvfb xauth chromium python3-pyftpdlib xchm openssl fonts-ipafont-gothic; do
    dpkg -s "$p" > /dev/null 2>&1 || NEED="$NEED $p"
done
if [ -n "$NEED" ]; then
    apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $NEED > /dev/null
fi
dotnet build "$ROOT/Evnovex.slnx" -nologo -v q > /dev/null

# The update server: ftp.updates.example is this machine.
grep -q "ftp.updates.example" /etc/hosts || echo "127.0.0.1 ftp.updates.example" >> /etc/hosts
/usr/bin/python3 "$ROOT/stubs/ftp/server.py" "$ROOT/stubs/ftp/root" > /tmp/evnovex-ftp.log 2>&1 &
PIDS=$!
# The Click Post site (and its sign-in and payment pages) on 127.0.0.1:8443; the browser maps
# their host names there. Extra arguments of this command go to the site (e.g. --card 5678,
# --maintenance).
python3 "$ROOT/stubs/clickpost/site.py" --port 8443 "$@" > /tmp/evnovex-clickpost.log 2>&1 &
PIDS="$PIDS $!"
trap 'kill $PIDS 2>/dev/null || true' EXIT
export WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS='--host-resolver-rules="MAP clickpost.jp 127.0.0.1:8443,MAP wallet-link.fep.sbps.jp 127.0.0.1:8443,MAP payments.amazon.co.jp 127.0.0.1:8443,MAP login.yahoo.co.jp 127.0.0.1:8443" --ignore-certificate-errors'

# Acrobat (label printing): the stand-in, registered where the program looks for it.
mkdir -p /etc/mono/registry/ClassesRoot/acrobat/defaulticon
printf '<values>\n<value name=""\ntype="string">%s</value>\n</values>\n' "$ROOT/stubs/acrobat/acrobat.sh" > /etc/mono/registry/ClassesRoot/acrobat/defaulticon/values.xml

export MONO_IOMAP=all
# Help (F1) opens Evnovex.chm in Debian's xchm.
export MONO_HELP_VIEWER=xchm
# The WebView2 stand-in's browser: Debian's chromium.
export WEBVIEW2_BROWSER_EXECUTABLE_FOLDER=/usr/bin

cd "$ROOT/Evnovex/bin/Debug"
if [ -z "$DISPLAY" ]; then
    xvfb-run -a -s "-screen 0 1600x1000x24" mono Evnovex.exe
else
    mono Evnovex.exe
fi
