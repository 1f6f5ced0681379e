#!/bin/sh
# Builds the launcher and its tests, then runs the tests under Mono.
set -e
cd "$(dirname "$0")"
dotnet build GarroTix.Tests.csproj -nologo -v q
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/nunit.consolerunner/3.22.0/tools/nunit3-console.exe" --inprocess --noresult bin/Debug/net48/GarroTix.Tests.dll
