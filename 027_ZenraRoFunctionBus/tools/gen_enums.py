#!/usr/bin/env python3
"""Writes src/Model/Enums.cs: the core model's enums. Names on one line (|) share one value:
the callers (code of several versions) spell one meaning differently. An enum named
"Editing.X" goes to the Editing namespace."""
import os
HERE = os.path.dirname(os.path.abspath(__file__))
E = {}
for line in open(os.path.join(HERE, 'enums.spec')):
    if not line.strip() or line.startswith('#'):
        continue
    if not line.startswith(' '):
        cur = line.strip(); E[cur] = []
    else:
        E[cur].append(line.split('|'))
out = ['// Function Bus core model enums, written by tools/gen_enums.py from tools/enums.spec.\n']
for ns, sel in (('ZenraRo.FunctionBus', lambda n: '.' not in n), ('ZenraRo.FunctionBus.Editing', lambda n: n.startswith('Editing.'))):
    out.append('namespace %s\n{\n' % ns)
    for name, groups in E.items():
        if not sel(name):
            continue
        out.append('    public enum %s\n    {\n' % name.split('.')[-1])
        for i, g in enumerate(groups):
            g = [x.strip() for x in g]
            out.append('        %s = %d,\n' % (g[0], i))
            for a in g[1:]:
                out.append('        %s = %s,\n' % (a, g[0]))
        out.append('    }\n\n')
    out.append('}\n\n')
open(os.path.join(HERE, '..', 'src', 'Model', 'Enums.cs'), 'w').write(''.join(out))
