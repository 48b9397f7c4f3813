#!/usr/bin/env bash
# Builds src/ and serves the site at http://127.0.0.1:8080/ until Ctrl-C or TERM:
# Mono's FastCGI server on 127.0.0.1:9000 runs the application, nginx forwards to it.
set -e
cd "$(dirname "$0")"
dotnet build src/MvcMicrodata.csproj
mkdir -p run/temp

fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 &
pids=$!
nginx -p "$PWD/run" -c "$PWD/nginx.conf" &
pids="$pids $!"

# Ends both servers, whichever way this script stops.
trap 'kill $pids 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
echo "Serving http://127.0.0.1:8080/ (Ctrl-C stops)"
wait -n
