#!/usr/bin/env bash
# Starts the API (008_WebAPI) on https://localhost:44308 (Program.cs fixes the address). scripts/setup.sh
# first installs and starts redis-server where missing and makes and trusts the development certificate.
# The API runs from its folder: its appsettings.json is read there, and the SQLite database belderex.db
# (schema and seed rows) is created there at the first start. Stop it with Ctrl+C.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
cd 008_WebAPI
dotnet build -nologo -v q -clp:"ErrorsOnly;NoSummary"
exec dotnet run --no-build --no-launch-profile "$@"
