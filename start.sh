#!/bin/bash
# Builds, makes a downloader from example.ini, serves the stand-in installer under example.ini's
# file names on 127.0.0.1:8000 and starts the downloader under Mono; the server stops with the window.
set -e
cd "$(dirname "$0")"
dotnet build src -c Release
dotnet build stubs/Installer -c Release
run=$(mktemp -d)
cat src/bin/Release/net48/DaldaVan.exe example.ini > "$run/Downloader.exe"
mkdir "$run/www"
for name in $(grep -o 'http://127.0.0.1:8000/[^ ]*' example.ini | xargs -n1 basename | sort -u); do
    cp stubs/Installer/bin/Release/net48/Installer.exe "$run/www/$name"
done
(cd "$run/www" && exec python3 -m http.server 8000 --bind 127.0.0.1) &
trap "kill $!" EXIT
cd "$run"
MONO_IOMAP=all mono Downloader.exe
