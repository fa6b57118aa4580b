#!/usr/bin/env bash
# Builds the server stand-in and the example, starts the stand-in on 127.0.0.1:5080, waits until it
# answers, runs the example against it (OBIADEK_API) and stops the stand-in.
set -euo pipefail
cd "$(dirname "$0")/.."
for projekt in stubs/ObiadekKlientApi example; do
    wynik=$(dotnet build "$projekt" 2>&1) || { echo "$wynik" >&2; exit 1; }
done
dotnet stubs/ObiadekKlientApi/bin/Debug/net10.0/ObiadekKlientApi.dll --urls http://127.0.0.1:5080 &
serwer=$!
trap 'kill $serwer' EXIT
adres=http://127.0.0.1:5080/api/ObiadekKlient
until curl -s -o /dev/null -H 'IdObiadek: przyklad' "$adres/parametry"; do
    kill -0 $serwer 2>/dev/null || { echo "the stand-in did not start" >&2; exit 1; }
    sleep 0.5
done
OBIADEK_API=$adres dotnet run --project example --no-build
