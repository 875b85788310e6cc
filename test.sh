#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (inside Xvfb, since the tests create forms).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Zalrilia.sln -c Debug -nologo -v q
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
set +e
xvfb-run -a mono "$runner" tests/ZalriliaTests/bin/Debug/net48/ZalriliaTests.exe -noshadow -parallel none "$@" 2>&1 | tee "$log"
rc=${PIPESTATUS[0]}
set -e
awk '/Total: [0-9]+, Errors/ { gsub(/,/, ""); for (i = 1; i < NF; i++) { if ($i == "Total:") t += $(i+1); if ($i == "Errors:") e += $(i+1); if ($i == "Failed:") f += $(i+1); if ($i == "Skipped:") s += $(i+1) } } END { print (t-e-f-s) " passed, " (e+f) " failed, " s " skipped" }' "$log"
rm -f "$log"
exit "$rc"
