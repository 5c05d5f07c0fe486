#!/usr/bin/env bash
# Starts the SQL Server stand-in on a fresh data folder, trusts its certificate, runs the tests, stops it.
set -eu
cd "$(dirname "$0")/.."
dotnet build stubs/SqlServer -nologo -v q
data=$(mktemp -d)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 14330 "$data" printer 'Label#2026' >"$data/log" 2>&1 &
pid=$!
trap 'kill $pid; rm -rf "$data"' EXIT
for i in $(seq 150); do grep -qs listening "$data/log" && break; sleep 0.2; done
# cert-sync --user makes its BTLS store this list, but drops the new certificate where it held one of the same subject.
rm -rf ~/.config/.mono/new-certs/Trust
cert-sync --user "$data/server.pem" >/dev/null
timeout -k 10 900 xvfb-run -a dotnet test tests "$@"
