#!/usr/bin/env bash
# Builds, tests and starts the parts. See README.md.
set -eu
cd "$(dirname "$0")"
here=$(pwd)

case ${1:-} in
test)
	dotnet build Enterprise.slnx
	stubs/SqlServer/setup.sh
	dotnet test Enterprise.slnx --no-build
	;;
example)
	dotnet build 001_MyComponent/example/MyComponentExample.csproj -v q -nologo > /dev/null
	mono 001_MyComponent/example/bin/Debug/net48/MyComponentExample.exe
	;;
*)
	echo "usage: $0 test|example" >&2
	exit 2
	;;
esac
