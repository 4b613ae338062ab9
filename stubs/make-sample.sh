#!/bin/bash
# Makes a sample to run the installer on, under the home folder given as $1 (made anew each time):
# - $1/installer/Setup.exe: the built Installer.exe (src/bin/Debug/net48, DLLs beside it) with a
#   sample package appended: CR1AwareIndicators-1.2/ holding two indicators (one ending in "_"),
#   the order-changer stand-in from stubs/OrderChanger and the readme;
# - terminal data folders under $1/.config/MetaQuotes/Terminal: one whose indicator body file is
#   at 1.3 with an origin.txt, one at 1.1 with an origin.txt, one without the body file;
# - $1/PortableMT4: a portable installation (terminal.exe, MQL4/Indicators, body at 1.2) to add
#   by hand.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
home=$(realpath -m "$1")
rm -rf "$home/.config/MetaQuotes" "$home/PortableMT4" "$home/installer"

# The indicator body file: the "EX-" header, then the version as UTF-16 text at offset 680.
body() {
	mkdir -p "$1"
	{ printf 'EX-'; head -c 677 /dev/zero; printf '%s' "$2" | iconv -t UTF-16LE; } > "$1/CR1-ja.ex4"
}
# A data folder named with 32 characters, as the terminal names them.
terminal() {
	local d="$home/.config/MetaQuotes/Terminal/$(printf '%s' "$1" | md5sum | cut -c1-32 | tr a-f A-F)"
	mkdir -p "$d/MQL4/Indicators"
	echo "$d"
}

t=$(terminal new); printf '/opt/MetaTrader 4 New\r\n' > "$t/origin.txt"; body "$t/MQL4/Indicators" 1.3
t=$(terminal old); printf '/opt/MetaTrader 4 Old\r\n' > "$t/origin.txt"; body "$t/MQL4/Indicators/CR1" 1.1
terminal none > /dev/null
mkdir -p "$home/PortableMT4"; touch "$home/PortableMT4/terminal.exe"; body "$home/PortableMT4/MQL4/Indicators" 1.2

pkg=$(mktemp -d); d="$pkg/CR1AwareIndicators-1.2"
mkdir -p "$d"
dotnet build -nologo -v q "$root/stubs/OrderChanger" -o "$pkg/tool" > /dev/null
cp "$pkg/tool/CR1-IOC-mt4-ja.exe" "$d/"
{ printf 'EX-'; head -c 100 /dev/zero; } > "$d/CR1 Trend.ex4"
cp "$d/CR1 Trend.ex4" "$d/CR1 Oscillator.ex4_"
printf '%%PDF-1.0\n%% sample readme\n' > "$d/CR1AwareIndicators_README.pdf"
(cd "$pkg" && zip -qr package.zip CR1AwareIndicators-1.2)

mkdir -p "$home/installer"
cp -r "$root/src/bin/Debug/net48/." "$home/installer/"
cat "$home/installer/Installer.exe" "$pkg/package.zip" > "$home/installer/Setup.exe"
zip -qA "$home/installer/Setup.exe"
rm -rf "$pkg"
echo "$home/installer/Setup.exe"
