#!/usr/bin/env bash
# Builds everything and runs all tests under Mono; prints "N passed, N failed" at the end.
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build DALIGatewayConfigurator.slnx -v q -clp:NoSummary || exit 1
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
out=$(mktemp)
# Now and then Mono itself aborts with a native crash (a double free inside the runtime, in a
# finalizer or a type name) before any result; such a run is repeated once. A failing test is not.
for attempt in 1 2; do
  xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noappdomain 2>&1 | tee "$out"
  rc=${PIPESTATUS[0]}
  grep -q 'Native Crash Reporting' "$out" && ! grep -qE 'Total: [0-9]+' "$out" || break
done
line=$(grep -E 'Total: [0-9]+' "$out" | tail -1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$((failed + errors))
rm -f "$out"
[ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $failed failed, $skipped skipped"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
