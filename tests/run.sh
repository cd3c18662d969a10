#!/bin/bash
# Builds the solution and runs every test under Mono (under xvfb-run when no display is set).
set -e
cd "$(dirname "$0")/.."
dotnet build Evnovex.slnx -nologo -v q
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
# The tests write the user's folders and registry (Mono keeps it under $HOME): a fresh home each run.
export HOME=$(mktemp -d)
XVFB=""
[ -z "$DISPLAY" ] && XVFB="xvfb-run -a"
set +e
(cd tests/bin/Debug && $XVFB mono "$RUNNER" Evnovex.Tests.dll -noshadow "$@") | tee /tmp/evnovex-tests.log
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
