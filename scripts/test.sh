#!/bin/bash
# The test command: installs and starts what is missing, makes the test database extjs_test anew
# from the schema, builds everything and runs the tests (xunit on net48, under Mono).
set -e
cd "$(dirname "$0")/.."
bash scripts/setup.sh extjs_test fresh
dotnet test ExtJs.sln
