#!/bin/bash
# Builds the program, the stand-in installer and the tests, and runs the tests one at a time under Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build tests -c Release
export TMPDIR=$(mktemp -d) MONO_IOMAP=all
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Release/net48/DaldaVan.Tests.dll -parallel none -noshadow
