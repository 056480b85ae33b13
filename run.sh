#!/usr/bin/env bash
# Builds, tests and starts the parts. See README.md.
set -eu
cd "$(dirname "$0")"
here=$(pwd)

# Serves a web part: web PROJECT PORT FIRST_PAGE
web() {
	dotnet build "$1" -v q -nologo > /dev/null
	[ ! -d "$(dirname "$1")/../db" ] || stubs/SqlServer/setup.sh
	scripts/webhost.sh start "$(dirname "$1")" "$2"
	echo "http://127.0.0.1:$2/$3 (stop it with: scripts/webhost.sh stop $2)"
}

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
belvanor)
	web 002_BelvaNor/src/BelvaNor.csproj 8082 Default.aspx
	;;
guestbook)
	web 003_GuestBook/src/GuestBook.csproj 8083 WebForm1.aspx
	;;
pelnelia)
	web 004_PelneLia/src/PelneLia.csproj 8084 MobileWebForm1.aspx
	;;
*)
	echo "usage: $0 test|example|belvanor|guestbook|pelnelia" >&2
	exit 2
	;;
esac
