#!/usr/bin/env bash
# Builds every project of CloudUploader.slnx; "./build.sh test" then runs the tests under Mono,
# "./build.sh start [APP_DIR [PRODUCT_KEY [CATALOG]]]" starts the example host.
set -e
cd "$(dirname "$0")"
dotnet build CloudUploader.slnx -c Release -nologo -v quiet
if [ "$1" = "test" ]; then
    runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
    xvfb-run -a mono "$runner" tests/bin/Tests.dll
fi
if [ "$1" = "start" ]; then
    x=""; [ -z "$DISPLAY" ] && x="xvfb-run -a"
    exec $x mono bin/ExampleHost.exe "${2:-app}" "${3:-ABCD-EFGH-IJKL-MNOP-QRST}" "${4:-CATALOG}"
fi
