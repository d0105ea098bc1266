#!/usr/bin/env bash
# Installs what building, testing and running IPX Viewer need, from Debian's packages,
# and adds a CUPS-PDF queue as the default printer (the stand-in for a real printer:
# each job becomes a PDF under ~/PDF). Safe to run again.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
if [ "$(id -u)" -eq 0 ]; then sudo=""; else sudo="sudo"; fi

$sudo apt-get update -q
$sudo apt-get install -y -q mono-complete xvfb xauth cups printer-driver-cups-pdf

running() { lpstat -r 2>/dev/null | grep -q "scheduler is running"; }
if ! running; then
    $sudo cupsd
fi
for i in $(seq 1 30); do
    running && break
    sleep 1
done
lpstat -r

if ! lpstat -p PDF >/dev/null 2>&1; then
    $sudo lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
fi
lpoptions -d PDF >/dev/null
