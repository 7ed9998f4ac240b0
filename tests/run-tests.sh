#!/usr/bin/env bash
# Runs every test of the built solution under a virtual display with the xunit console runner.
cd "$(dirname "$0")/.."
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/UpdateService.Tests/bin/Debug/net48/UpdateService.Tests.dll -parallel none "$@"
