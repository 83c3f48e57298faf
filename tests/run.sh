#!/usr/bin/env bash
# Builds every project and runs the xunit tests under Mono (in Xvfb, since the forms need a display).
# Ends with a line "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build TimeBiller.sln -nologo -v q -clp:ErrorsOnly || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: //')
bin=tests/TimeBiller.Tests/bin/Debug/net48
# the runner beside the tests as TimeBiller.exe beside its files: Application.StartupPath is the runner's folder,
# and the program loads its own files from there (Reset List Layout: StdList.tbl)
cp -n "$packages"/xunit.runner.console/2.9.3/tools/net472/* "$bin"/
# a HOME of their own: the tests save the program's settings, which Mono keeps under $HOME/.mono/registry
home=$(mktemp -d)
out=$(mktemp)
HOME="$home" xvfb-run -a mono "$bin/xunit.console.exe" "$bin/TimeBiller.Tests.dll" -noshadow 2>&1 | tee "$out"
rm -rf "$home"
line=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$out" | tail -n 1)
rm -f "$out"
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
[ -n "$line" ] || { echo "0 passed, 1 failed"; exit 1; }
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$failed" -eq 0 ] && [ "$errors" -eq 0 ]
