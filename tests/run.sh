#!/bin/bash
# Builds the solution and runs every test under Mono (under xvfb-run when no display is set).
set -e
cd "$(dirname "$0")/.."
dotnet build Evnovex.slnx -nologo -v q
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# The WebView2 stand-in maps the Click Post site's hosts to the site stand-in the tests start.
export WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS='--host-resolver-rules="MAP clickpost.jp 127.0.0.1:18443,MAP wallet-link.fep.sbps.jp 127.0.0.1:18443,MAP payments.amazon.co.jp 127.0.0.1:18443,MAP login.yahoo.co.jp 127.0.0.1:18443" --ignore-certificate-errors'
# The tests write the user's folders and registry (Mono keeps it under $HOME): a fresh home each run.
export HOME=$(mktemp -d)
XVFB=""
[ -z "$DISPLAY" ] && XVFB="xvfb-run -a"
set +e
# The runner runs beside the program's files (base database, help), as Evnovex.exe does.
cp "$(dirname "$RUNNER")"/xunit.* tests/bin/Debug/
(cd tests/bin/Debug && $XVFB mono xunit.console.exe Evnovex.Tests.dll -noshadow "$@") | tee /tmp/evnovex-tests.log
status=${PIPESTATUS[0]}
pkill -f "xunit.console.exe.WebView2" || true
summary=$(grep -E "Total: [0-9]+" /tmp/evnovex-tests.log | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -z "$summary" ] && { total=0; failed=0; errors=1; skipped=0; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit $status
