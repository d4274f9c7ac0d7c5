#!/usr/bin/env bash
# Builds the solution, starts the local servers the tests send to (all on 127.0.0.1), runs every
# test under Mono and Xvfb, and stops the servers again. Exits non-zero when anything fails.
set -u
cd "$(dirname "$0")/.."
dotnet build SimpleSend.sln -v q -nologo || exit 1

work=$(mktemp -d)
mkdir -p "$work/ftp" "$work/dav" "$work/home"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; rm -rf "$work"' EXIT

/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d "$work/ftp" -u test -P test >"$work/ftp.log" 2>&1 &
pids+=($!)
# The mailbox folder must not exist yet: the server makes it with its new/cur/tmp parts.
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$work/mail" >"$work/smtp.log" 2>&1 &
pids+=($!)
cat >"$work/lighttpd.conf" <<CONF
server.document-root = "$work/dav"
server.bind = "127.0.0.1"
server.port = 8081
server.errorlog = "$work/lighttpd.log"
server.modules = ("mod_webdav")
webdav.activate = "enable"
webdav.is-readonly = "disable"
CONF
lighttpd -D -f "$work/lighttpd.conf" &
pids+=($!)
# The automailer's data source: an SQLite file through unixODBC, as a user DSN.
printf '[SimpleSendTest]\nDriver=SQLite3\nDatabase=%s/test.db\n' "$work" >"$work/odbc.ini"
sleep 2

# A home and a registry of their own keep the settings and configuration the tests write away
# from the user's and the machine's.
clihome=${DOTNET_CLI_HOME:-$HOME}
HOME="$work/home" MONO_REGISTRY_PATH="$work/registry" DOTNET_CLI_HOME="$clihome" ODBCINI="$work/odbc.ini" MONO_IOMAP=all \
  SIMPLESEND_TEST_WORK="$work" timeout 1800 xvfb-run -a dotnet test SimpleSend.sln --no-build -nologo "$@"
