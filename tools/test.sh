#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests with the 32-bit Mono under Xvfb.
set -uo pipefail
cd "$(dirname "$0")/.."
. tools/env.sh
export PATH="$PWD/stubs:$PATH" # stand-ins (xdg-open, sview5-camera) come first
dotnet build SView5.csproj -nologo -v q || exit 1
dotnet build tests/SView5.Tests/SView5.Tests.csproj -nologo -v q || exit 1
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
out=tests/SView5.Tests/bin/Debug/net48
log=$(mktemp)
# The tests run with a home and temp folder of their own (no settings or file dialog folders of
# the user's), and end after 15 minutes at the most.
home=$(mktemp -d); mkdir -p "$home/tmp"
HOME=$home XDG_CONFIG_HOME=$home/.config TMPDIR=$home/tmp with_display timeout 900 "$MONO32/bin/mono-sgen" --config /etc/mono/config "$runner" "$out/SView5.Tests.dll" -parallel none -noshadow "$@" 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
# xunit's summary line: "Total: N, Errors: E, Failed: F, Skipped: S, Time: ..."
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$log" | tail -1)
if [ -n "$summary" ]; then
  total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
  errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
  echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi
rm -rf "$log" "$home"
exit $rc
