#!/usr/bin/env bash
# Builds, tests and starts the parts. See README.md.
set -eu
cd "$(dirname "$0")"

# Serves a web part: web PROJECT PORT FIRST_PAGE
web() {
	dotnet build "$1" -v q -nologo > /dev/null
	[ ! -d "$(dirname "$1")/../db" ] || stubs/SqlServer/setup.sh
	scripts/webhost.sh start "$(dirname "$1")" "$2"
	echo "http://127.0.0.1:$2/$3 (stop it with: scripts/webhost.sh stop $2)"
}

# An X display for MyEdit: the one given, else Xvfb on :99
display() {
	if [ -z "${DISPLAY:-}" ]; then
		export DISPLAY=:99
		pgrep -f "Xvfb :99" > /dev/null || { setsid Xvfb :99 -screen 0 1024x768x24 > /dev/null 2>&1 < /dev/null & sleep 1; }
	fi
}

# The printer stand-in: cups with cups-pdf as the default printer PDF (prints land in ~/PDF)
printer() {
	pgrep -x cupsd > /dev/null || cupsd
	lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
	lpadmin -d PDF
}

case ${1:-} in
test)
	dotnet build Enterprise.slnx
	stubs/SqlServer/setup.sh
	display
	printer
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
mypds)
	web 006_MyPds/src/MyPds.csproj 8086 Login.aspx
	;;
myedit)
	dotnet build 005_MyEdit/src/MyEdit.csproj -v q -nologo > /dev/null
	display
	printer
	mono 005_MyEdit/src/bin/Debug/net48/MyEdit.exe
	;;
*)
	echo "usage: $0 test|example|belvanor|guestbook|pelnelia|mypds|myedit" >&2
	exit 2
	;;
esac
