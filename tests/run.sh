#!/bin/bash
# Builds the solution and runs every test project under Mono with the xunit console runner.
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build ZenraRo.sln -nologo -v q
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
for project in tests/*/*.Tests.csproj; do
    [ -e "$project" ] || continue
    name=$(basename "$project" .csproj)
    mono "$runner" "$(dirname "$project")/bin/Debug/net48/$name.dll"
done
