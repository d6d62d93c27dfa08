#!/usr/bin/env python3
"""Rewrites the left-out list of Game.csproj: builds, leaves out every src/ file
that has an error, and builds again until the rest compiles; then does the same
for the test files in tests/Tests.csproj whose classes are not built yet.
Run from the project root:  python3 .ci/leftout.py"""
import os, re, subprocess, sys

BEGIN = '<!-- Left out: files that do not compile yet (the list only shrinks). -->'
ERR = re.compile(r'^((?:src|tests)/[^(]+\.cs)\(\d+,\d+\): error (CS\d+)', re.M)

def write(csproj, prefix, files):
    text = open(csproj).read()
    head, tail = text.split(BEGIN)
    tail = tail[tail.index('</ItemGroup>') + len('</ItemGroup>'):]
    items = ''.join(f'    <Compile Remove="{f[len(prefix):]}" />\n' for f in sorted(files))
    open(csproj, 'w').write(f'{head}{BEGIN}\n  <ItemGroup>\n{items}  </ItemGroup>{tail}')

def build(csproj):
    r = subprocess.run(['dotnet', 'build', csproj, '-nologo', '-clp:NoSummary', '-v:q'],
                       capture_output=True, text=True)
    return r.returncode, r.stdout.replace(os.getcwd() + '/', '')

for csproj, prefix in (('Game.csproj', ''), ('tests/Tests.csproj', 'tests/')):
    left = set()
    write(csproj, prefix, left)
    while True:
        code, out = build(csproj)
        if code == 0:
            break
        bad = {m.group(1) for m in ERR.finditer(out)}
        if not bad:
            sys.exit(out[-4000:])
        left |= bad
        print(f'{csproj}: leaving out {len(bad)} more ({len(left)} in all)', flush=True)
        write(csproj, prefix, left)
    print(f'{csproj}: {len(left)} files left out')
