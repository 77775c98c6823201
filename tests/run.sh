#!/bin/sh
# Builds KinApp and runs one test a job; the last line is "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build src -o bin -v q -nologo || exit 1
pass=0 fail=0
check() {
    if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: got [$2], want [$3]"; fi
}
d=$(mktemp -d) && cp bin/KinApp.exe "$d" && cp -r stubs/. "$d"
report=$(cd / && BUILD_TYPE=1 PYTHONPATH=1 PYTHONHOME=1 mono "$d/KinApp.exe" | tail -n +2 | tr '\n' ' ')
check start "$report" "$d PYTHONUTF8 1 PYTHONDONTWRITEBYTECODE 1 BUILD_TYPE None PYTHONPATH None PYTHONHOME None "
check options "$(mono "$d/KinApp.exe" --a --b=c "--d e" -x '--f"g' | head -n 1)" "['--a', '--b=c']"
rm "$d/app.py"
check exit-code "$(mono "$d/KinApp.exe" 2>/dev/null; echo $?)" 2
rm -r "$d/python-portable"
check failed-start "$(xvfb-run -a sh -c 'timeout 60 mono "$0" & timeout 30 xdotool search --sync --onlyvisible --name . windowfocus --sync key Return || kill $!; wait $!; echo $?' "$d/KinApp.exe")" 1
echo "$pass passed, $fail failed"
[ "$fail" -eq 0 ]
