#!/usr/bin/env bash
# Starts one of the programs here under Mono: bash iniciar.sh 001|002|003
# Builds when nothing is built yet, registers the FoxPro ODBC driver stand-in and starts the
# SQL Server stand-in on 127.0.0.1,$PUERTO_SQL (data in $DATOS_SQL) when it is not running.
set -euo pipefail
cd "$(dirname "$0")"
programa=$(ls -d "${1:?001, 002 o 003}"_*/ | head -1)
programa=${programa%/}
puerto=${PUERTO_SQL:-14330}
datos=${DATOS_SQL:-$HOME/sqldatos}
[ -f "$programa/bin/Debug/${programa#*_}.exe" ] && [ -f stubs/SqlServer/bin/Debug/SqlServer.dll ] || dotnet build Programas.slnx -nologo -v q
stubs/native/register-odbc.sh "$programa/bin/Debug" >/dev/null
if ! (exec 3<>"/dev/tcp/127.0.0.1/$puerto") 2>/dev/null; then
  mkdir -p "$datos"
  nohup dotnet stubs/SqlServer/bin/Debug/SqlServer.dll "$puerto" "$datos" 0*/sql/*.sql > "$datos/servidor.log" 2>&1 &
  until (exec 3<>"/dev/tcp/127.0.0.1/$puerto") 2>/dev/null; do sleep 0.2; done
fi
export MONO_IOMAP=all MGW_SDK_PATH=${MGW_SDK_PATH:-$HOME/sdk}
mkdir -p "$MGW_SDK_PATH"
cd "$programa/bin/Debug"
exec mono "${programa#*_}.exe"
