#!/usr/bin/env bash
# Builds the library and the tests and runs them, with the example page served by ./example.sh on a port of its own
# for the tests through the page; exits non-zero when a build or a test fails.
set -euo pipefail
cd "$(dirname "$0")"
export PORT=${TEST_PORT:-8089}
export EXAMPLE_URL=http://127.0.0.1:$PORT/
log=$(mktemp)
./example.sh > "$log" 2>&1 &
example=$!
trap 'kill $example; wait $example; rm -f "$log"' EXIT
for i in $(seq 180); do curl -sf -o /dev/null "$EXAMPLE_URL" && break; sleep 1; done
curl -sf -o /dev/null "$EXAMPLE_URL" || { cat "$log"; echo "the example page does not answer at $EXAMPLE_URL"; exit 1; }
dotnet test src/Samples/CollapsiblePanel/Tests
cd src/Samples/CollapsiblePanel/Tests
npm test
