#!/bin/bash
# Builds the site and the tests, starts the site (start.sh), runs the tests against it
# and stops the site again.
set -e
cd "$(dirname "$0")"
dotnet build tests -v q -nologo
set -m
./start.sh > start.log 2>&1 &
SITE=$!
trap 'kill -- -$SITE 2>/dev/null; wait $SITE 2>/dev/null || true' EXIT
# Waits until nginx, the stand-in and the FastCGI server all listen.
for port in 8080 8081 8082; do
  for i in $(seq 120); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 1; done
done
dotnet test tests --no-build
