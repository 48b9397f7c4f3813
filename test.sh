#!/usr/bin/env bash
# Builds and starts the site with ./start.sh, waits until it answers, runs the tests
# against it and in-process, then stops the site; exits non-zero when a test fails.
set -u
cd "$(dirname "$0")"
./start.sh &
server=$!
trap 'kill $server 2>/dev/null; wait $server' EXIT

# The first request compiles the views and takes some seconds.
until curl -sf -o /dev/null --max-time 60 http://127.0.0.1:8080/; do
  kill -0 $server 2>/dev/null || { echo "the site did not start" >&2; exit 1; }
  sleep 1
done

dotnet test tests/MvcMicrodata.Tests
