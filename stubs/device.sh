#!/bin/bash
# Stand-in for the cable and the flow meter (see README.md): builds the modem-line
# library and the device stand-in, links a socat pty pair into .device/, runs the
# device on one end and prints the other end, the port to choose in the program.
set -e
cd "$(dirname "$0")/.."
mkdir -p .device
if [ -f .device/pids ]; then kill $(cat .device/pids) 2>/dev/null || true; fi
gcc -shared -fPIC -o stubs/modemlines.so stubs/modemlines.c -ldl
dotnet build -nologo -v q stubs/device/Device.csproj >/dev/null
rm -f .device/device .device/port
socat pty,raw,echo=0,link=.device/device pty,raw,echo=0,link=.device/port &
echo $! > .device/pids
while [ ! -e .device/device ] || [ ! -e .device/port ]; do sleep 0.1; done
mono stubs/device/bin/Debug/net48/Device.exe .device/device > .device/device.log 2>&1 &
echo $! >> .device/pids
echo "Порт для программы (Программа → Настройки): $PWD/.device/port"
