#!/bin/bash
# Builds the suite (Calbelia.sln) and runs the tests under Mono inside Xvfb.
# Extra arguments go to xunit.console (for example: -class Calbelia.Tests.CompressionTests).
cd "$(dirname "$0")/.."
dotnet build Calbelia.sln -nologo -v q -clp:ErrorsOnly || exit 1
PACKAGES=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
RUNNER="$PACKAGES/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all
OUT=$(mktemp)
xvfb-run -a -s "-screen 0 1280x1024x24" timeout 1500 mono "$RUNNER" bin/Calbelia.Tests.dll -noappdomain -noshadow "$@" > $OUT 2>&1
status=$?
cat $OUT
# One closing line 'N passed, N failed' from the runner's summary.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' $OUT | tail -1 |
    awk '{ printf "%d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
exit $status
