#!/usr/bin/env bash
# Builds the whole program (build.proj) and runs every test assembly under tests/ with the
# xunit console runner on Mono, inside a virtual display (the GUI tests build real windows).
set -eo pipefail
cd "$(dirname "$0")"
dotnet build build.proj -nologo -v:q
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
tests=$(ls tests/*/bin/Debug/net48/*.Tests.dll)
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1600x1000x24" mono "$runner" $tests -parallel none -noshadow "$@"
