#!/usr/bin/env python3
"""Stand-in for the TAPKO SIM-KNX serial module on a pseudo-terminal, with simple actuators behind it.

It speaks the module's ASCII commands as the server's driver (074 KnxTapko) writes and parses them:
commands end in CR, answers are CRLF lines. Every group address is an actuator that remembers its
last value: a group write "tds($GGGG $LL) $D0 ..." is confirmed "tdc($phys $GGGG $LL) $D0 ...", a
group read "trs($GGGG)" is confirmed "trc($GGGG)" and answered "tei($actuator $GGGG $LL) $D0 ..."
("!error" for a group nothing has written yet), "dag" gives "$AAAA", "das $AAAA" sets it, "dvg" gives
"$0001 $MMmm $0000"; "dts", "gci" and "dr" are taken without answer.
Lines typed on stdin act on the bus:  press GGGG LL D0 ...  sends "tdi($switch $GGGG $LL) $D0 ..."
as a wall switch would. Serial ports on a pty need the LD_PRELOAD shim libptyshim.so (ptyshim.c).
"""
import argparse
import os
import re
import select
import signal
import sys
import time
import tty

TDS = re.compile(r'^tds\s*\(\$([0-9A-Fa-f]{4}) \$([0-9A-Fa-f]{2})\)\s*((?:\$[0-9A-Fa-f]{2}\s*)*)$')
TRS = re.compile(r'^trs\s*\(\$([0-9A-Fa-f]{4})\)$')
DAS = re.compile(r'^das\s*\$([0-9A-Fa-f]{4})$')


class Module:
    def __init__(self, fd, args):
        self.fd = fd
        self.address = args.address.upper()
        self.version = args.version
        self.actuator = args.actuator.upper()
        self.switch = args.switch.upper()
        self.delay = args.bus_delay
        self.values = {}
        for preset in args.value:
            self.store(preset.split())

    def log(self, text):
        print(text, flush=True)

    def send(self, line):
        self.log('> ' + line)
        os.write(self.fd, (line + '\r\n').encode('ascii'))

    def store(self, fields):
        """Keeps "GGGG LL D0 ..." as the group's value and returns it as "$GGGG $LL) $D0 ..."."""
        group, length, data = fields[0].upper(), fields[1].upper(), [d.upper() for d in fields[2:]]
        self.values[group] = (length, data)
        return '$%s $%s) %s' % (group, length, ' '.join('$' + d for d in data))

    def command(self, raw):
        """Answers one command line; a write is confirmed with its text as received."""
        self.log('< ' + raw)
        line = raw.strip()
        match = TDS.match(line)
        if match:
            self.store([match.group(1), match.group(2)] + re.findall(r'[0-9A-Fa-f]{2}', match.group(3)))
            time.sleep(self.delay)
            self.send('tdc($%s %s' % (self.address, raw[raw.index('(') + 1:]))
            return
        match = TRS.match(line)
        if match:
            group = match.group(1).upper()
            time.sleep(self.delay)
            if group not in self.values:
                self.send('!error')
                return
            self.send('trc($%s)' % match.group(1))
            length, data = self.values[group]
            self.send('tei($%s $%s $%s) %s' % (self.actuator, group, length, ' '.join('$' + d for d in data)))
            return
        match = DAS.match(line)
        if match:
            self.address = match.group(1).upper()
        elif line == 'dag':
            self.send('$' + self.address)
        elif line == 'dvg':
            self.send('$0001 $%s $0000' % self.version)
        elif line.split(' ')[0] not in ('dts', 'gci', 'dr'):
            self.send('!error')

    def press(self, fields):
        if len(fields) < 3 or fields[0] != 'press':
            self.log('? press GGGG LL D0 ...')
            return
        self.send('tdi($%s %s' % (self.switch, self.store(fields[1:])))


def main():
    parser = argparse.ArgumentParser(description='SIM-KNX module stand-in on a pseudo-terminal')
    parser.add_argument('--link', default='/tmp/knx-tty', help='symlink made to the pseudo-terminal')
    parser.add_argument('--address', default='1203', help="module's physical address, 4 hex digits")
    parser.add_argument('--version', default='0210', help='firmware major/minor, 4 hex digits')
    parser.add_argument('--actuator', default='1101', help='physical address the actuators answer from')
    parser.add_argument('--switch', default='1102', help='physical address pressed switches send from')
    parser.add_argument('--value', action='append', default=[], help='preset group value "GGGG LL D0 ..."')
    parser.add_argument('--bus-delay', type=float, default=0.02, help='seconds a telegram takes on the bus')
    args = parser.parse_args()

    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    master, slave = os.openpty()
    tty.setraw(slave)
    if os.path.islink(args.link):
        os.unlink(args.link)
    os.symlink(os.ttyname(slave), args.link)
    module = Module(master, args)
    module.log('ready %s -> %s' % (args.link, os.ttyname(slave)))

    inputs = [master, sys.stdin.fileno()]
    received = b''
    try:
        while True:
            for fd in select.select(inputs, [], [])[0]:
                if fd == master:
                    received += os.read(master, 1024)
                    *lines, received = re.split(rb'[\r\n]', received)
                    for line in lines:
                        if line.strip():
                            module.command(line.decode('ascii', 'replace'))
                else:
                    text = sys.stdin.readline()
                    if not text:
                        inputs.remove(fd)
                    elif text.strip():
                        module.press(text.split())
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(args.link):
            os.unlink(args.link)


if __name__ == '__main__':
    main()
