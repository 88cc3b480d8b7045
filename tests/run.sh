#!/usr/bin/env bash
# Builds checkOSLang, sets the install language with the stand-in for Windows Setup in a fresh
# Mono registry, and checks the real exe's exit codes under mono.
set -u
cd "$(dirname "$0")/.."
dotnet build -nologo -v q || exit 1
export MONO_REGISTRY_PATH="$(mktemp -d)"
trap 'rm -rf "$MONO_REGISTRY_PATH"' EXIT
passed=0 failed=0

# check NAME EXPECTED_EXIT [ARG...]: runs the exe and compares its exit code; its output is in $out.
check() {
    local name=$1 expected=$2
    shift 2
    out=$(mono bin/Debug/net48/checkOSLang.exe "$@")
    local got=$?
    if [ "$got" -eq "$expected" ]; then passed=$((passed + 1)); else
        failed=$((failed + 1)); echo "FAIL: $name: exit $got, expected $expected"; fi
}

check "missing key" 1 DE
case "$out" in Error:*) ;; *) failed=$((failed + 1)); echo "FAIL: missing key: no Error: in '$out'";; esac

stubs/set-install-language.sh 0407
check "0407 with DE" 0 DE
check "0407 with EN" 1 EN
check "0407 with EN DE" 0 EN DE
check "no argument" 1

stubs/set-install-language.sh 0401
check "0401 with AR" 0 AR

echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
