#!/bin/bash
# Starts the program under Mono with the device stand-in:
# builds when an output is missing or older than its sources, installs the shipped settings
# (002_OmronEasyKM/Settings) where the program reads them, but only the files that are missing,
# starts the device stand-in in the background with the models of those settings, runs the
# program on $DISPLAY (or under xvfb-run when there is none) and stops the stand-in when the
# program exits.
# Arguments are passed to the program.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
APP_DIR=$ROOT/002_OmronEasyKM/bin/Debug/net48
APP=$APP_DIR/OmronEasyKM.exe
DEVICE=$ROOT/stubs/KMDevice/bin/Debug/net48/KMDevice.exe
SETTINGS=$ROOT/002_OmronEasyKM/Settings
# Environment.SpecialFolder.ApplicationData under Mono, and FileController's APP_FOLDER.
DATA_DIR="${XDG_CONFIG_HOME:-$HOME/.config}/EasyKM Manager"

if [ ! -f "$APP" ] || [ ! -f "$DEVICE" ] || [ -n "$(find 001_CustomInstaller 002_OmronEasyKM 003_OmronEasyKMLibraryCommon stubs \
        \( -name bin -o -name obj \) -prune -o \( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' -o -name '*.c' \) -newer "$APP" -print -quit 2>/dev/null)" ]; then
    # An incremental build leaves an output that didn't change untouched: mark both as built.
    dotnet build OmronEasyKM.slnx
    touch "$APP" "$DEVICE"
fi

# Copies a file only when the target is missing, so a user's settings are never overwritten.
install_missing() {
    mkdir -p "$2"
    if [ ! -e "$2/$(basename "$1")" ]; then
        cp "$1" "$2/"
    fi
}
# EasyKMInf.INI and EasyKMNet.INI per profile folder, the XML setup and language files in the
# data folder itself.
for f in "$SETTINGS"/01/*.INI; do install_missing "$f" "$DATA_DIR/01"; done
for f in "$SETTINGS"/*.XML; do install_missing "$f" "$DATA_DIR"; done
# The alert sounds are read from the program folder (ApplicationBase), the close-dialog image
# from the working directory, which is the program folder below.
for f in "$SETTINGS"/*.wav "$SETTINGS"/*.jpg; do install_missing "$f" "$APP_DIR"; done

export MONO_IOMAP=all LANG=en_US.UTF-8 FONTCONFIG_FILE=$ROOT/stubs/fonts/fonts.conf

# The units of the shipped settings: 01 a single-circuit meter, 02 a two-circuit meter.
mono "$DEVICE" 9600 --model 1=EKMS1 --model 2=EKMM2 &
DEVICE_PID=$!
trap 'kill $DEVICE_PID 2>/dev/null || true' EXIT

cd "$APP_DIR"
if [ -n "$DISPLAY" ]; then
    mono "$APP" "$@"
else
    xvfb-run -a mono "$APP" "$@"
fi
