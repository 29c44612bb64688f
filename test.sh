#!/usr/bin/env bash
# Run as root on Debian: installs what the module needs, makes the products database afresh from
# db/schema.sql, builds the module, the start and the tests, and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-devel libmono-system-windows-forms4.0-cil xvfb xauth postgresql
service postgresql start
su postgres -c "psql -q -c \"alter user postgres password 'postgres'\" -c 'drop database if exists products' -c 'create database products'"
su postgres -c "psql -q -v ON_ERROR_STOP=1 -d products" < db/schema.sql
dotnet build example
dotnet build tests
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/bin/Debug/net48/Tests.dll -parallel none
