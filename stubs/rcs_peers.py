#!/usr/bin/env python3
"""Stand-in for the two devices RCS-8-10 Control talks to over UDP (not the real hardware).

  hfauto FREQ_HZ [--method M] [--antenna NAME] [--band B] [--power W]
      plays the HFAUTO ATU controller: sends an <HFAUTO> packet to the program's
      receive port once a second until stopped.
  relay
      plays the RCS relay server: listens on the port the program broadcasts to and
      answers each <RCS_CMD> with an <RCS_STATUS> built from the commands received:
      one element per relay, its positions 0-7 with the current one marked '*',
      then the value as two hex digits.
Ports default to the sample RCS_8_10_Control.ini's.
"""
import argparse
import socket
import time
import xml.etree.ElementTree as ET


def hfauto(args):
    root = ET.Element("HFAUTO")
    for name, value in (("CAT_FREQ", args.freq), ("ATU_FREQ", args.freq),
                        ("ATU_PWR", args.power), ("ATU_PWR_MAX", args.power),
                        ("ATU_PWR_PEAK", args.power), ("ATU_SWR", "1.00"),
                        ("ATU_ANT_NAME", args.antenna), ("ATU_BAND", args.band),
                        ("ATU_ANT_SEL_METHOD", args.method)):
        ET.SubElement(root, name).text = str(value)
    packet = ET.tostring(root)
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    while True:
        sock.sendto(packet, (args.host, args.program_port))
        time.sleep(1)


def relay(args):
    sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    sock.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    sock.bind((args.host, args.relay_port))
    relays = {}
    while True:
        data, _ = sock.recvfrom(65535)
        try:
            command = ET.fromstring(data)
        except ET.ParseError:
            continue
        if command.tag != "RCS_CMD":
            continue
        for element in command:
            relays[element.tag] = int(element.text or 0)
        status = ET.Element("RCS_STATUS")
        for name in sorted(relays):
            value = relays[name]
            items = [("*%d" if n == value else "%d") % n for n in range(8)]
            ET.SubElement(status, name).text = ",".join(items + ["%02X" % value])
        sock.sendto(ET.tostring(status), (args.host, args.program_port))


def main():
    parser = argparse.ArgumentParser(description=__doc__, formatter_class=argparse.RawDescriptionHelpFormatter)
    parser.add_argument("--host", default="127.0.0.1", help="the program's host")
    parser.add_argument("--program-port", type=int, default=12070, help="the program's UDP_Receive port")
    parser.add_argument("--relay-port", type=int, default=12071, help="the relay server's port")
    commands = parser.add_subparsers(dest="command", required=True)
    play = commands.add_parser("hfauto")
    play.add_argument("freq", type=int, help="frequency in Hz")
    play.add_argument("--method", default="REMOTE")
    play.add_argument("--antenna", default="")
    play.add_argument("--band", default="")
    play.add_argument("--power", type=int, default=0)
    play.set_defaults(run=hfauto)
    commands.add_parser("relay").set_defaults(run=relay)
    args = parser.parse_args()
    args.run(args)


if __name__ == "__main__":
    main()
