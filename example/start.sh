#!/usr/bin/env bash
# The start: the map stand-in on 127.0.0.1 in the background, HTTP_PROXY pointing at it, the example
# with its arguments (LATITUDE LONGITUDE), then the stand-in stopped.
set -u
cd "$(dirname "$0")/.."
dotnet build stubs/StaticMaps -nologo -v q >/dev/null && dotnet build example -nologo -v q >/dev/null || exit 1
log=$(mktemp)
dotnet stubs/StaticMaps/bin/Debug/net10.0/StaticMaps.dll --urls http://127.0.0.1:0 >"$log" 2>&1 &
server=$!
trap 'kill $server; rm -f "$log"' EXIT
for _ in $(seq 100); do
  url=$(grep -o 'http://127.0.0.1:[0-9]*' "$log" | head -n 1)
  [ -n "$url" ] && break
  sleep 0.1
done
HTTP_PROXY=$url dotnet example/bin/Debug/net10.0/Example.dll "$@"
