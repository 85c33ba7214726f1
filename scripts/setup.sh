#!/usr/bin/env bash
# Installs what a new machine lacks (redis-server, python3-aiosmtpd, chromium, chromium-driver), makes and
# trusts the ASP.NET Core development certificate, and starts Redis on 127.0.0.1:6379 and a local SMTP
# server (aiosmtpd, for the site's share by e-mail) on 127.0.0.1:2525. Safe to run again.
set -euo pipefail
need=()
command -v redis-server >/dev/null || need+=(redis-server)
/usr/bin/python3 -c "import aiosmtpd" 2>/dev/null || need+=(python3-aiosmtpd)
if [ "${1:-}" = "--browser" ]; then
  command -v chromium >/dev/null || need+=(chromium)
  command -v chromedriver >/dev/null || need+=(chromium-driver)
fi
if [ ${#need[@]} -gt 0 ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update -qq && apt-get install -y -qq "${need[@]}" >/dev/null
fi
if [ ! -f /usr/local/share/ca-certificates/aspnet-dev.crt ]; then
  dotnet dev-certs https >/dev/null 2>&1 || true
  dotnet dev-certs https --export-path /usr/local/share/ca-certificates/aspnet-dev.crt --format PEM >/dev/null
  update-ca-certificates >/dev/null 2>&1
fi
redis-cli -h 127.0.0.1 ping >/dev/null 2>&1 || redis-server --bind 127.0.0.1 --port 6379 --save '' --appendonly no --daemonize yes >/dev/null
(exec 3<>/dev/tcp/127.0.0.1/2525) 2>/dev/null || (setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 >/dev/null 2>&1 &)
