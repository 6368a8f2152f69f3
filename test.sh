#!/usr/bin/env bash
# Builds everything and runs the tests under Mono and Xvfb, with the plug-in's app data in a fresh folder.
set -e
cd "$(dirname "$0")"
dotnet build SelviRio.sln -v q -nologo
export MONO_IOMAP=all MONO_VISUAL_STYLES=gtkplus XDG_DATA_HOME=$(mktemp -d)
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/SelviRio.Tests/bin/Debug/net48/SelviRio.Tests.dll -parallel none -noshadow -verbose
