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
for i in $(seq 60); do (echo > /dev/tcp/127.0.0.1/8080) 2>/dev/null && break; sleep 1; done
dotnet test tests --no-build
