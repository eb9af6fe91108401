#!/usr/bin/env bash
# Builds the library and its tests and runs them; exits non-zero when a build or a test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet test src/Samples/CollapsiblePanel/Tests
