#!/usr/bin/env bash
# Builds the whole program (build.proj) and runs every test assembly under tests/ with the
# xunit console runner on Mono, each in a process of its own inside a virtual display (the GUI
# tests build real windows, and Mono's WinForms does not share one process between assemblies).
set -o pipefail
cd "$(dirname "$0")"
dotnet build build.proj -nologo -v:q || exit 1
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe) || exit 1
export MONO_IOMAP=all
passed=0 failed=0 status=0
for dll in tests/*/bin/Debug/net48/*.Tests.dll; do
  out=$(timeout -k 10 600 xvfb-run -a -s "-screen 0 1600x1000x24" mono "$runner" "$dll" -parallel none -noshadow "$@" 2>&1 | tee /dev/stderr)
  rc=$?
  read -r total errors fails skipped < <(echo "$out" | sed -n 's/.*Total: *\([0-9]*\), Errors: *\([0-9]*\), Failed: *\([0-9]*\), Skipped: *\([0-9]*\).*/\1 \2 \3 \4/p' | tail -1)
  if [ "$rc" -ne 0 ] || [ -z "$total" ]; then status=1; fi
  passed=$((passed + ${total:-0} - ${errors:-0} - ${fails:-0} - ${skipped:-0}))
  failed=$((failed + ${errors:-0} + ${fails:-0}))
  if [ -z "$total" ]; then failed=$((failed + 1)); echo "$dll: the runner ended without a summary"; fi
done
printf "\ntests: %d passed, %d failed\n" "$passed" "$failed"
exit $status
