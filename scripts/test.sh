#!/usr/bin/env bash
# Builds the solution and runs every test: the unit and integration tests (006) against a started
# stand-in program, API and web site, then the browser test (005) in headless Chromium.
set -uo pipefail
cd "$(dirname "$0")/.."
root=$(pwd)
bash scripts/setup.sh --browser || exit 1
dotnet build BeldeRex.sln -nologo -v q -clp:ErrorsOnly || exit 1

logs="$root/.run"; mkdir -p "$logs"; pids=()
stop() { for p in "${pids[@]}"; do kill "$p" 2>/dev/null; done; wait 2>/dev/null; }
trap stop EXIT
start() { # name folder url
  (cd "$2" && exec dotnet run --no-build --no-launch-profile) >"$logs/$1.log" 2>&1 & pids+=($!)
  for _ in $(seq 90); do curl -ks -o /dev/null "$3" && return 0; sleep 1; done
  echo "$1 did not start; its log:"; tail -50 "$logs/$1.log"; exit 1
}
rm -f 008_WebAPI/belderex.db
start stubs stubs/VpsAgent http://127.0.0.1:5080/
start api 008_WebAPI https://localhost:44308/
start site 004_BeldeRex https://localhost:44376/

export SE_OFFLINE=true
rc=0; out="$logs/test.txt"; : >"$out"
for p in 006_BeldeRexUnitTests/BeldeRex.UnitTests.csproj 005_BeldeRexFunctionalTests/BeldeRex.FunctionalTests.csproj; do
  dotnet test "$p" --no-build -nologo 2>&1 | tee -a "$out" || rc=1
done
passed=$(grep -oE 'Passed: +[0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
failed=$(grep -oE 'Failed: +[0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
echo "$passed passed, $failed failed"
[ "$passed" -gt 0 ] || rc=1
exit $rc
