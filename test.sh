#!/usr/bin/env bash
# Builds the solution and runs all tests with mono's xunit console; ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build Zaltetia.slnx -nologo -v q || exit 1
XUNIT_CONSOLE=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
XML=$(mktemp /tmp/xunit-XXXX.xml)
timeout 1800 mono --debug "$XUNIT_CONSOLE" tests/Zaltetia.Tests/bin/Debug/net48/Zaltetia.Tests.dll -nologo -noshadow -parallel none -xml "$XML"; rc=$?
sum() { grep -o "<assembly [^>]*" "$XML" | grep -o " $1=\"[0-9]*\"" | grep -o "[0-9]*" | awk '{s+=$1} END {print s+0}'; }
echo "$(sum passed) passed, $(sum failed) failed, $(sum skipped) skipped"; exit $rc
