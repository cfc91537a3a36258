#!/usr/bin/env python3
"""Stand-in for the DCC command station, which is a device. It answers the three commands on
stdin/stdout as CommandDCC sends and reads them; station.sh joins it to a pseudo-terminal.

Usage: station.py INPUTS_FILE LOG_FILE
  A2 00 address direction speed -> one reply byte (train speed and direction)
  AD 00 address state 00        -> one reply byte (turnout)
  9B aiuAddress                 -> two bytes: inputs 8-13 in the low six bits, then inputs 0-7
INPUTS_FILE has a line "<AIU address>,<input>,<input>..." naming the inputs that detect a
train, read again at each poll. Each command is written to LOG_FILE as a line.
"""
import os
import sys


def read(count):
    data = b''
    while len(data) < count:
        chunk = os.read(0, count - len(data))
        if not chunk:
            sys.exit(0)
        data += chunk
    return data


def inputs(aiu_address):
    bits = 0
    try:
        with open(sys.argv[1]) as lines:
            for line in lines:
                fields = [field.strip() for field in line.split(',')]
                if fields[0] == str(aiu_address):
                    for field in fields[1:]:
                        if field:
                            bits |= 1 << int(field)
    except FileNotFoundError:
        pass
    return bits


log = open(sys.argv[2], 'a', buffering=1)
while True:
    command = read(1)
    if command[0] in (0xA2, 0xAD):
        command += read(4)
        if command[0] == 0xA2:
            meaning = 'train %d direction %d speed %d' % (command[2], command[3], command[4])
        else:
            meaning = 'turnout %d state %d' % (command[2], command[3])
        reply = b'\x00'
    elif command[0] == 0x9B:
        command += read(1)
        bits = inputs(command[1])
        meaning = 'poll AIU %d inputs %s' % (command[1], [i for i in range(14) if bits >> i & 1])
        reply = bytes([bits >> 8 & 0x3F, bits & 0xFF])
    else:
        meaning, reply = 'unknown', b''
    log.write('%s  %s\n' % (command.hex(' ').upper(), meaning))
    os.write(1, reply)
