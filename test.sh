#!/usr/bin/env bash
# Builds both parts, the examples and the tests, then runs every test under Mono with a virtual
# display for the dialog, and ends with a line "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build All.slnx -nologo -v q || exit 1
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
log=$(mktemp)
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -parallel none -noshadow 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
awk -F'[:,] *' '/Total:/ { for (i = 1; i < NF; i++) { if ($i ~ /Total$/) t = $(i + 1); if ($i ~ /Failed$/) f = $(i + 1); if ($i ~ /Errors$/) e = $(i + 1); if ($i ~ /Skipped$/) s = $(i + 1) } }
     END { printf "%d passed, %d failed\n", t - f - e - s, f + e }' "$log"
rm -f "$log"
exit "$status"
