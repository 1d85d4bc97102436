#!/usr/bin/env bash
# Installs the device tool-chain stand-ins (builder and uploader, plain programs that check their
# arguments; see each file's top) where the program looks for them: <Core>/A1612/, the working
# folder of RefereeBox_WireUpload_Form and the editor's ArduinoUploaderFrm, with the folders that
# their command lines name (relative to it).
#   stubs/arduino/install.sh [install/ZALDEREN/Core/A1612]
set -eu
here="$(cd "$(dirname "$0")" && pwd)"
dest="${1:-$here/../../install/ZALDEREN/Core/A1612}"
mkdir -p "$dest/hardware/tools/avr/bin" "$dest/hardware/tools/avr/etc" "$dest/tools-builder" \
         "$dest/libraries" "$dest/DRANEBEXLib" "$dest/Q1_RBLib" "$dest/Build"
install -m 755 "$here/arduino-builder" "$dest/arduino-builder"
install -m 755 "$here/avrdude" "$dest/hardware/tools/avr/bin/avrdude"
install -m 644 "$here/avrdude.conf" "$dest/hardware/tools/avr/etc/avrdude.conf"
echo "device tool chain stand-ins: $dest"
