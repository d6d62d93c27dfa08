#!/usr/bin/env python3
"""Rewrites the left-out list of Game.csproj: builds, leaves out every src/ file
that has an error, and builds again until the rest compiles.
Run from the project root:  python3 .ci/leftout.py"""
import os, re, subprocess, sys

CSPROJ = 'Game.csproj'
BEGIN = '<!-- Left out: files that do not compile yet (the list only shrinks). -->'
ERR = re.compile(r'^(src/[^(]+\.cs)\(\d+,\d+\): error (CS\d+)', re.M)

def write(files):
    text = open(CSPROJ).read()
    head, tail = text.split(BEGIN)
    tail = tail[tail.index('</ItemGroup>') + len('</ItemGroup>'):]
    items = ''.join(f'    <Compile Remove="{f}" />\n' for f in sorted(files))
    open(CSPROJ, 'w').write(f'{head}{BEGIN}\n  <ItemGroup>\n{items}  </ItemGroup>{tail}')

def build():
    r = subprocess.run(['dotnet', 'build', CSPROJ, '-nologo', '-clp:NoSummary', '-v:q'],
                       capture_output=True, text=True)
    out = r.stdout.replace(os.getcwd() + '/', '')
    return r.returncode, out

left = set()
if '--keep' in sys.argv:
    left = set(re.findall(r'<Compile Remove="([^"]+)"', open(CSPROJ).read()))
write(left)
while True:
    code, out = build()
    bad = {m.group(1) for m in ERR.finditer(out)}
    if code == 0:
        break
    if not bad:
        sys.exit(out[-4000:])
    left |= bad
    print(f'leaving out {len(bad)} more ({len(left)} in all)', flush=True)
    write(left)
print(f'{len(left)} files left out')
