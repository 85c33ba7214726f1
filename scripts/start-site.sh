#!/usr/bin/env bash
# Starts the web site (004_BeldeRex) on https://localhost:44376 (Program.cs fixes the address), against the
# API at ServiceURL in 004_BeldeRex/appsettings.json (start it first: scripts/start-api.sh).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
cd 004_BeldeRex
dotnet build -nologo -v q -clp:"ErrorsOnly;NoSummary"
exec dotnet run --no-build --no-launch-profile "$@"
