#!/usr/bin/env python3
"""Writes the Function Bus core model (read-only interfaces, editable twins, implementation
classes and the factory) from model.spec into src/Model/. Run from the part's folder."""
import os

HERE = os.path.dirname(os.path.abspath(__file__))
OUT = os.path.join(HERE, '..', 'src', 'Model')
R = 'ZenraRo.FunctionBus.'
E = 'ZenraRo.FunctionBus.Editing.'

words_of = {}
types = []  # (name, base, abstract, members)
cur = None
for line in open(os.path.join(HERE, 'model.spec')):
    if not line.strip() or line.startswith('#'):
        continue
    if not line.startswith(' '):
        head, _, rest = line.partition(':')
        words = rest.split()
        base = words[0] if words and words[0] != 'abstract' else None
        cur = (head.strip(), base, 'abstract' in words, [])
        words_of[head.strip()] = words
        types.append(cur)
    else:
        cur[3].append(line.split())

names = {t[0] for t in types}
bytype = {t[0]: t for t in types}


def member(m):
    """-> (kind, name, type): kind prop/ro/list/olist/add"""
    if m[0].startswith('+'):
        return ('add', m[0][1:], m[1])
    if m[0].startswith('-'):
        return ('remove', m[0][1:], m[1])
    if m[0].startswith('='):
        return ('change', m[0][1:], m[1])
    if m[1] in ('list', 'olist'):
        return ('olist', m[0], m[2])  # every model list is an object list
    return ('ro' if len(m) > 2 and m[2] == 'ro' else 'prop', m[0], m[1])


def t(ns, ty):
    return ns + 'I' + ty if ty in names else ty


def all_members(name):
    out = []
    while name:
        out = [member(m) for m in bytype[name][3]] + out
        name = bytype[name][1]
    return out


def prop_type(name, pname):
    while name:
        for m in bytype[name][3]:
            k, n, ty = member(m)
            if n == pname and k not in ('add', 'remove', 'change'):
                return k, ty
        name = bytype[name][1]
    raise KeyError(pname)


HDR = '// Function Bus core model, written by tools/gen_model.py from tools/model.spec.\n'
root, edit, impl, fac = [HDR, 'namespace ZenraRo.FunctionBus\n{\n'], [HDR, 'namespace ZenraRo.FunctionBus.Editing\n{\n'], \
    [HDR, 'namespace ZenraRo.FunctionBus.ApiImpl\n{\n'], [HDR, 'namespace ZenraRo.FunctionBus.Editing\n{\n',
    '    /// <summary>\n    /// Creates the objects and lists of the core model.\n    /// </summary>\n',
    '    public static partial class GeneralApiModelFactory\n    {\n']
for name, base, abstract, members in types:
    rb = ' : I' + base if base else ''
    root.append('    public partial interface I%s%s\n    {\n' % (name, rb))
    rootonly = 'rootonly' in words_of[name]
    ebase = base if base and 'rootonly' not in words_of[base] else None
    eb = ' : %sI%s%s' % (R, name, ', I' + ebase if ebase else '')
    if not rootonly:
        edit.append('    public partial interface I%s%s\n    {\n' % (name, eb))
    if base and not ebase:
        for m in bytype[base][3]:
            k, n, ty = member(m)
            if k == 'prop' and ty not in names:
                edit.append('        new %s %s { get; set; }\n' % (ty, n))
    ib = (' : %sImpl, ' % base) if base else ' : '
    impl.append('    public %spartial class %sImpl%s%sI%s\n    {\n' % ('abstract ' if abstract else '', name, ib, R if rootonly else E, name))
    for m in members:
        k, n, ty = member(m)
        if k == 'change':
            lk, lt = prop_type(name, ty)
            pt = ('I' + lt) if lt in names else lt
            edit.append('        void %s(%s value);\n' % (n, pt))
            impl.append('        public void %s(%s value) { %s = value; }\n' % (n, t(E, lt), ty))
        elif k in ('add', 'remove'):
            lk, lt = prop_type(name, ty)
            edit.append('        void %s(I%s item);\n' % (n, lt))
            impl.append('        public void %s(%s item) { %s.%sElement(item); }\n' % (n, t(E, lt), ty, 'Add' if k == 'add' else 'Remove'))
        elif k in ('list', 'olist'):
            lst = 'IEditableList' if k == 'list' else 'IEditableObjectList'
            root.append('        IList<I%s> %s { get; }\n' % (ty, n))
            edit.append('        new %s<I%s> %s { get; }\n' % (lst, ty, n))
            impl.append('        private %s%s<%s> m%s = new %sList<%s>();\n' % (E, lst, t(E, ty), n, 'Editable' if k == 'list' else 'EditableObject', t(E, ty)))
            impl.append('        public %s%s<%s> %s { get { return m%s; } }\n' % (E, lst, t(E, ty), n, n))
            impl.append('        %sIList<%s> %sI%s.%s { get { return m%s; } }\n' % (R, t(R, ty), R, name, n, n))
        elif ty in names:
            acc = '{ get; }' if k == 'ro' else '{ get; set; }'
            root.append('        I%s %s { get; }\n' % (ty, n))
            edit.append('        new I%s %s %s\n' % (ty, n, acc))
            impl.append('        public %s %s %s\n' % (t(E, ty), n, '{ get; set; }' if k != 'ro' else '{ get { return m%s; } }' % n))
            if k == 'ro':
                impl.append('        protected %s m%s;\n' % (t(E, ty), n))
            impl.append('        %s %sI%s.%s { get { return %s; } }\n' % (t(R, ty), R, name, n, n))
        else:
            root.append('        %s %s { get; }\n' % (ty, n))
            if k != 'ro' and not rootonly:
                edit.append('        new %s %s { get; set; }\n' % (ty, n))
            impl.append('        public virtual %s %s { get; set; }\n' % (ty, n))
    root.append('    }\n\n')
    if not rootonly:
        edit.append('    }\n\n')
    impl.append('    }\n\n')
    if not abstract:
        fac.append('        public static I%s Create%s() { return new ApiImpl.%sImpl(); }\n' % (name, name, name))
    fac.append('        public static IEditableObjectList<I%s> Create%sList() { return new ApiImpl.EditableObjectList<I%s>(); }\n' % (name, name, name))
for lst in (root, edit, impl):
    lst.append('}\n')
fac.append('    }\n}\n')
os.makedirs(OUT, exist_ok=True)
for fn, lst in (('ModelInterfaces.cs', root), ('EditingModelInterfaces.cs', edit), ('ModelImplementation.cs', impl),
                ('GeneralApiModelFactory.cs', fac)):
    with open(os.path.join(OUT, fn), 'w') as f:
        f.write(''.join(lst))
