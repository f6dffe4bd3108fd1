#!/usr/bin/env bash
# Installs what is missing (Debian's packages, RenraDex.example pointed at this machine in /etc/hosts),
# builds, starts the RenraDex server replacement, then runs the tests ("test") or the program ("start").
set -euo pipefail
cd "$(dirname "$0")/.."
missing=$(for p in mono-devel xvfb xauth espeak-ng python3-pyftpdlib; do dpkg -s $p >/dev/null 2>&1 || echo $p; done)
if [ -n "$missing" ]; then
	apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
grep -qi 'renradex\.example' /etc/hosts || echo '127.0.0.1 RenraDex.example' >> /etc/hosts
export MONO_IOMAP=all ALSA_CONFIG_PATH=/usr/share/alsa/alsa.conf:$PWD/stubs/alsa-null.conf
export RENRADEX_ROOT=${RENRADEX_ROOT:-/tmp/renradex}
mkdir -p "$RENRADEX_ROOT"
old=$(cat "$RENRADEX_ROOT/server.pid" 2>/dev/null || true)
if [ -n "$old" ] && grep -qs renradex_server.py "/proc/$old/cmdline"; then kill "$old"; fi
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/80) 2>/dev/null || break; sleep 0.2; done
/usr/bin/python3 stubs/renradex_server.py "$RENRADEX_ROOT" &
server=$!
echo $server > "$RENRADEX_ROOT/server.pid"
trap "kill $server 2>/dev/null" EXIT INT TERM
for i in $(seq 50); do (echo > /dev/tcp/127.0.0.1/21) 2>/dev/null && break; sleep 0.2; done
kill -0 $server
case "${1:-}" in
test)
	dotnet build tests/tests.csproj -c Release -v q -nologo
	cd tests/bin/Release/net48
	timeout 1200 xvfb-run -a mono xunit.console.exe tests.dll -noshadow | awk '{ print } /Total: / { gsub(",", ""); n = $3 - $5 - $7 - $9; f = $5 + $7 } END { print "tests: " n " passed, " f " failed" }'
	;;
start)
	dotnet build src/crock.csproj -c Release -v q -nologo
	cd src/bin/Release/net48
	if [ -n "${DISPLAY:-}" ]; then mono crock.exe; else xvfb-run -a mono crock.exe; fi
	;;
*)
	echo "usage: tools/run.sh test|start" >&2
	exit 2
	;;
esac
