#!/bin/sh
# Builds every project in the build and runs the tests under Mono.
set -e
cd "$(dirname "$0")"
dotnet build Backend.sln -c Release -nologo -v q
NUGET="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
MONO_IOMAP=all mono "$NUGET/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/Backend.Tests/bin/Release/net48/Backend.Tests.dll -noshadow "$@"
