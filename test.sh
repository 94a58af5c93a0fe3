#!/usr/bin/env bash
# Builds and passes the tests: starts the site as run.sh does, loads tests/seed.sql, runs the xunit tests, stops the site.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
log=$(mktemp)
"$root/run.sh" > "$log" 2>&1 &
site=$!
trap 'kill $site 2>/dev/null; wait $site 2>/dev/null || true' EXIT
for i in $(seq 1 120); do
    curl -sf -o /dev/null "http://127.0.0.1:8080/SignIn.axd?UserSysNo=0" && break
    if ! kill -0 $site 2>/dev/null || [ "$i" = 120 ]; then cat "$log"; echo "the site did not start" >&2; exit 1; fi
    sleep 1
done
PGPASSWORD=tsbfic psql -q -h localhost -U tsbfic -d tsbfic -v ON_ERROR_STOP=1 -f "$root/tests/seed.sql"
dotnet test "$root/tests/tests.csproj" -nologo
