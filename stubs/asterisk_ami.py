#!/usr/bin/env python3
"""Stand-in for the Asterisk PBX (not in Debian's packages): a small AMI 1.1 server on 127.0.0.1.

It holds SIP peers 6012, 6022, 6042 and 6052, the contexts default and dp_601-dialplan, and the live
calls, and answers the actions that the program sends: Login, Logoff, Command (core show help,
dialplan show, sip show users), SIPpeers, ExtensionState, Originate, Redirect, Hangup and GetVar.
Usage: python3 asterisk_ami.py [--port 5038] [--user admin] [--secret amp111]
"""
import argparse
import itertools
import re
import socketserver
import threading
import time

PEERS = {'6012': 5061, '6022': 5062, '6042': 5063, '6052': 5064}
CONTEXTS = {'default': sorted(PEERS), 'dp_601-dialplan': sorted(PEERS)}
HELP = ['core show help', 'dialplan show', 'sip show users']
LOCK = threading.RLock()
SESSIONS = []
CALLS = []          # dict: caller, exten, context, chan, dchan, uid, start, answer, record
SEQ = itertools.count(1)


def packet(fields):
    return ''.join('%s: %s\r\n' % kv for kv in fields) + '\r\n'


def event(name, *fields):
    """Send an event to every logged-in session."""
    data = packet((('Event', name), ('Privilege', 'call,all')) + fields).encode()
    with LOCK:
        for s in list(SESSIONS):
            s.send(data)


def ext_status(exten, status):
    event('ExtensionStatus', ('Exten', exten), ('Context', 'default'), ('Hint', 'SIP/' + exten), ('Status', status))


def find_calls(channel):
    """A channel name or a /regex/ as the program builds it."""
    if channel.startswith('/') and channel.endswith('/') and len(channel) > 1:
        rx = re.compile(channel[1:-1])
        match = lambda c: rx.match(c) is not None
    else:
        match = lambda c: c == channel
    return [c for c in CALLS if match(c['chan']) or match(c['dchan'])]


def command(cmd):
    if cmd == 'core show help':
        return ['%-20s -- %s' % (h, 'Show ' + h.split()[-1]) for h in HELP]
    if cmd == 'dialplan show':
        out = []
        for ctx, exts in CONTEXTS.items():
            out.append("[ Context '%s' created by 'pbx_config' ]" % ctx)
            out += ["  '%s' =>  1. Dial(SIP/%s,30)  [pbx_config]" % (e, e) for e in exts]
        n = sum(len(e) for e in CONTEXTS.values())
        return out + ['-= %d extensions (%d priorities) in %d contexts. =-' % (n, n, len(CONTEXTS))]
    if cmd == 'sip show users':
        return ['%-12s %-10s %s' % ('Username', 'Secret', 'Def.Context')] + ['%-12s %-10s %s' % (p, p, 'default') for p in sorted(PEERS)]
    return ["No such command '%s' (type 'core show help %s' for other possible commands)" % (cmd, cmd)]


class Session(socketserver.StreamRequestHandler):
    def send(self, data):
        try:
            self.wfile.write(data if isinstance(data, bytes) else data.encode())
        except OSError:
            pass

    def reply(self, a, *fields):
        with LOCK:
            self.send(packet(fields + (('ActionID', a.get('actionid', '')),)))

    def handle(self):
        self.send(b'Asterisk Call Manager/1.1\r\n')
        a = {}
        for raw in self.rfile:
            line = raw.decode('utf-8', 'replace').rstrip('\r\n')
            if line:
                k, _, v = line.partition(':')
                a[k.strip().lower()] = v.strip()
                continue
            if a and self.action(a) is False:
                break
            a = {}
        with LOCK:
            if self in SESSIONS:
                SESSIONS.remove(self)

    def action(self, a):
        name = a.get('action', '').lower()
        if name == 'login':
            if a.get('username') == ARGS.user and a.get('secret') == ARGS.secret:
                self.reply(a, ('Response', 'Success'), ('Message', 'Authentication accepted'))
                with LOCK:
                    SESSIONS.append(self)
                for p, port in sorted(PEERS.items()):
                    event('PeerStatus', ('ChannelType', 'SIP'), ('Peer', 'SIP/' + p), ('PeerStatus', 'Registered'), ('Address', '127.0.0.1:%d' % port))
                return True
            self.reply(a, ('Response', 'Error'), ('Message', 'Authentication failed'))
            return False
        if self not in SESSIONS:
            self.reply(a, ('Response', 'Error'), ('Message', 'Permission denied'))
            return True
        if name == 'logoff':
            self.reply(a, ('Response', 'Goodbye'), ('Message', 'Thanks for all the fish.'))
            return False
        with LOCK:
            getattr(self, 'do_' + name, self.do_unknown)(a)
        return True

    def do_unknown(self, a):
        self.reply(a, ('Response', 'Error'), ('Message', 'Invalid/unknown command'))

    def do_command(self, a):
        lines = command(a.get('command', '').strip())
        self.send(('Response: Follows\r\nPrivilege: Command\r\nActionID: %s\r\n%s\r\n--END COMMAND--\r\n\r\n'
                   % (a.get('actionid', ''), '\r\n'.join(lines))).encode())

    def do_sippeers(self, a):
        self.reply(a, ('Response', 'Success'), ('EventList', 'start'), ('Message', 'Peer status list will follow'))
        for p, port in sorted(PEERS.items()):
            event('PeerEntry', ('ActionID', a.get('actionid', '')), ('Channeltype', 'SIP'), ('ObjectName', p),
                  ('IPaddress', '127.0.0.1'), ('IPport', port), ('Status', 'OK (1 ms)'))
        event('PeerlistComplete', ('ActionID', a.get('actionid', '')), ('ListItems', len(PEERS)))

    def do_extensionstate(self, a):
        exten = a.get('exten', '')
        status = -1 if exten not in CONTEXTS.get(a.get('context'), []) else int(any(exten in (c['caller'], c['exten']) for c in CALLS))
        self.reply(a, ('Response', 'Success'), ('Exten', exten), ('Context', a.get('context', '')), ('Hint', 'SIP/' + exten), ('Status', status))

    def do_originate(self, a):
        caller, exten, ctx = a.get('channel', '')[4:], a.get('exten', ''), a.get('context', '')
        if not a.get('channel', '').startswith('SIP/') or caller not in PEERS:
            return self.reply(a, ('Response', 'Error'), ('Message', 'Originate failed: no such peer'))
        if exten not in CONTEXTS.get(ctx, []):
            return self.reply(a, ('Response', 'Error'), ('Message', 'Originate failed: no such extension or context'))
        n = next(SEQ)
        now = time.time()
        c = dict(caller=caller, exten=exten, context=ctx, chan='SIP/%s-%08x' % (caller, n), dchan='SIP/%s-%08x' % (exten, n),
                 uid='%d.%d' % (now, n), start=now, answer=now, record='/var/spool/asterisk/monitor/%s-%s-%d.wav' % (caller, exten, n))
        CALLS.append(c)
        self.reply(a, ('Response', 'Success'), ('Message', 'Originate successfully queued'))
        event('Newstate', ('Channel', c['chan']), ('ChannelState', 4), ('ChannelStateDesc', 'Ring'), ('CallerIDNum', caller), ('Uniqueid', c['uid']))
        event('Newexten', ('Channel', c['chan']), ('Context', ctx), ('Extension', exten), ('Priority', 1),
              ('Application', 'MixMonitor'), ('AppData', '"%s",b' % c['record']), ('Uniqueid', c['uid']))
        event('Dial', ('SubEvent', 'Begin'), ('Channel', c['chan']), ('Destination', c['dchan']), ('CallerIDNum', a.get('callerid', caller)),
              ('UniqueID', c['uid']), ('DestUniqueID', c['uid'] + '1'), ('Dialstring', exten))
        event('Newstate', ('Channel', c['dchan']), ('ChannelState', 6), ('ChannelStateDesc', 'Up'), ('CallerIDNum', exten), ('Uniqueid', c['uid'] + '1'))
        event('Bridge', ('Bridgestate', 'Link'), ('Channel1', c['chan']), ('Channel2', c['dchan']), ('Uniqueid1', c['uid']),
              ('Uniqueid2', c['uid'] + '1'), ('CallerID1', caller), ('CallerID2', exten))
        ext_status(caller, 1)
        ext_status(exten, 1)

    def do_redirect(self, a):
        calls, exten, ctx = find_calls(a.get('channel', '')), a.get('exten', ''), a.get('context', '')
        if not calls or exten not in CONTEXTS.get(ctx, []):
            return self.reply(a, ('Response', 'Error'), ('Message', 'No such channel' if not calls else 'No such extension or context'))
        c = calls[0]
        ext_status(c['exten'], 0)
        c['exten'], c['context'], c['dchan'] = exten, ctx, 'SIP/%s-%08x' % (exten, next(SEQ))
        self.reply(a, ('Response', 'Success'), ('Message', 'Redirect successful'))
        event('Newexten', ('Channel', c['chan']), ('Context', ctx), ('Extension', exten), ('Priority', 1),
              ('Application', 'Dial'), ('AppData', 'SIP/%s,30' % exten), ('Uniqueid', c['uid']))
        ext_status(exten, 1)

    def do_hangup(self, a):
        calls = find_calls(a.get('channel', ''))
        if not calls:
            return self.reply(a, ('Response', 'Error'), ('Message', 'No such channel'))
        self.reply(a, ('Response', 'Success'), ('Message', 'Channel Hungup'))
        for c in calls:
            CALLS.remove(c)
            end, fmt = time.time(), lambda t: time.strftime('%Y-%m-%d %H:%M:%S', time.localtime(t))
            for ch in (c['chan'], c['dchan']):
                event('Hangup', ('Channel', ch), ('Uniqueid', c['uid']), ('Cause', 16), ('Cause-txt', 'Normal Clearing'))
            event('Dial', ('SubEvent', 'End'), ('Channel', c['chan']), ('UniqueID', c['uid']), ('DialStatus', 'ANSWER'))
            ext_status(c['caller'], 0)
            ext_status(c['exten'], 0)
            event('Cdr', ('AccountCode', c['caller']), ('Source', c['caller']), ('Destination', c['exten']),
                  ('DestinationContext', c['context']), ('CallerID', '"%s" <%s>' % (c['caller'], c['caller'])), ('Channel', c['chan']),
                  ('DestinationChannel', c['dchan']), ('LastApplication', 'Dial'), ('LastData', 'SIP/%s,30' % c['exten']),
                  ('StartTime', fmt(c['start'])), ('AnswerTime', fmt(c['answer'])), ('EndTime', fmt(end)),
                  ('Duration', int(end - c['start'])), ('BillableSeconds', int(end - c['answer'])), ('Disposition', 'ANSWERED'),
                  ('AMAFlags', 'DOCUMENTATION'), ('UniqueID', c['uid']), ('UserField', ''))

    def do_getvar(self, a):
        calls = find_calls(a.get('channel', ''))
        if not calls:
            return self.reply(a, ('Response', 'Error'), ('Message', 'No such channel'))
        value = calls[0]['record'] if a.get('variable') == 'MIXMONITOR_FILENAME' else ''
        self.reply(a, ('Response', 'Success'), ('Variable', a.get('variable', '')), ('Value', value))


if __name__ == '__main__':
    ap = argparse.ArgumentParser()
    ap.add_argument('--port', type=int, default=5038)
    ap.add_argument('--user', default='admin')
    ap.add_argument('--secret', default='amp111')
    ARGS = ap.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    socketserver.ThreadingTCPServer(('127.0.0.1', ARGS.port), Session).serve_forever()
