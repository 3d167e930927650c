#!/usr/bin/env bash
# Builds the stand-in of the native core tcxpscom_native: its per-type exports are generated from
# the library's own DllImport declarations, then compiled with core.cpp into one shared library.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$here/build"
python3 "$here/gen_exports.py" "$here/../../src" "$here/build/exports.cpp"
g++ -std=c++17 -O1 -shared -fPIC -I"$here" -o "$here/build/libtcxpscom_native.so" "$here/core.cpp" "$here/build/exports.cpp"
