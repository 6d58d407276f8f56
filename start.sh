#!/bin/sh
# Builds POSConfig, prepares MariaDB and the two .db files (keeping what exists), puts stubs/ on PATH
# and runs the program on the display it is given:  xvfb-run -a ./start.sh  (or ./start.sh on a desktop)
set -e
cd "$(dirname "$0")"
dotnet build src/POSConfig.csproj -v q -nologo
sh db/setup.sh
PATH="$PWD/stubs:$PATH"
cd src/bin/Debug/net48
exec mono POSConfig.exe
