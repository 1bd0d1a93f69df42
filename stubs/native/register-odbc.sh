#!/bin/sh
# Registers the Visual FoxPro ODBC driver stand-in (vfpodbc.c) with unixODBC under the name the
# programs' connection strings use, "Microsoft Visual FoxPro Driver". Called by .ci/run and the
# start commands. Usage: register-odbc.sh [folder holding libvfpodbc.so]
# Without an argument it builds the stand-ins into stubs/native/build first.
# As root it writes the system odbcinst.ini (odbcinst -i -d); otherwise set ODBCSYSINI to a
# writable folder first (export ODBCSYSINI=...; it is then used by the programs too).
set -e
here=$(cd "$(dirname "$0")" && pwd)
dir=${1:-}
if [ -z "$dir" ]; then make -s -C "$here" OUT="$here/build"; dir="$here/build"; fi
lib=$(cd "$dir" && pwd)/libvfpodbc.so
[ -f "$lib" ] || { echo "register-odbc.sh: $lib not found" >&2; exit 1; }
name="Microsoft Visual FoxPro Driver"
tmpl=$(mktemp)
printf '[%s]\nDescription=Visual FoxPro ODBC stand-in (SQLite per company folder)\nDriver=%s\nUsageCount=1\n' \
  "$name" "$lib" > "$tmpl"
if [ -n "$ODBCSYSINI" ]; then mkdir -p "$ODBCSYSINI"; touch "$ODBCSYSINI/odbcinst.ini"; fi
odbcinst -u -d -n "$name" >/dev/null 2>&1 || true     # drop an earlier registration (any path)
odbcinst -i -d -f "$tmpl" >/dev/null
rm -f "$tmpl"
odbcinst -q -d -n "$name" | grep -q "^Driver=$lib" || { echo "register-odbc.sh: registration failed" >&2; exit 1; }
echo "registered \"$name\" -> $lib"
