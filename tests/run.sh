#!/bin/bash
# Builds the program and runs its tests under Xvfb, with the modem-line stand-in
# preloaded and an emulated registry of their own (see README.md)
set -e
cd "$(dirname "$0")/.."
gcc -shared -fPIC -o stubs/modemlines.so stubs/modemlines.c -ldl
export LD_PRELOAD="$PWD/stubs/modemlines.so" MONO_IOMAP=all MONO_REGISTRY_PATH="$(mktemp -d)"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests
