#!/usr/bin/env python3
"""Regenerates the exclude list of the combined project (006_GarbeVik/GarbeVik.csproj) and its table in README.md.

The project compiles the sources of 006, 007, 014, 018, 019, 020 and 021, of which not all compile yet. This script
clears the generated part of the exclude list and puts back the aliases it commented out, then builds the project again and again, leaving out each file that
has a compiler error (a .xaml with its .xaml.cs), until the rest compiles. A shared alias in
src/Properties/GlobalAliases.cs whose class does not compile yet is commented out instead. It writes each left-out
file with its first error into the project file and README.md, and prints the root files: left-out files whose own
error is not only a type that another left-out file holds, with how many files each holds back.

Run from the repository root after building the lower projects (dotnet build of 005, 008, 009, 022, 003 and the stubs):
    python3 006_GarbeVik/update-exclude-list.py
"""
import collections, html, os, re, subprocess

ROOT = os.getcwd()
PROJ_DIR = os.path.join(ROOT, '006_GarbeVik')
PROJ = os.path.join(PROJ_DIR, 'GarbeVik.csproj')
ALIASES = 'src/Properties/GlobalAliases.cs'
PARTS = ['006_GarbeVik', '007_SymeVex', '014_FenlaTra', '018_PelbeRio', '019_GarbeVik', '020_WelroLor', '021_FITransDesigner']
BEGIN = '    <!-- Not compiling yet: each file below with the first compiler error that keeps it out (see README). -->\n'
MARK = '  <!-- Files left out of the build, each with the reason. -->\n  <ItemGroup>\n'
ERR = re.compile(r'^(/[^(]+)\((\d+),\d+\): error (\w+): (.*?) \[')


def sources(ext):
    found = []
    for part in PARTS:
        top = PROJ_DIR if part == '006_GarbeVik' else os.path.join(ROOT, part, 'src')
        for dp, dn, fn in os.walk(top):
            if '/obj' in dp or '/bin' in dp:
                continue
            found += [os.path.relpath(os.path.join(dp, f), PROJ_DIR) for f in fn if f.endswith(ext)]
    return found


def write_project(base, excluded):
    lines = []
    for path, (code, msg) in excluded.items():
        kind = 'Page' if path.endswith('.xaml') else 'Compile'
        why = (code + ': ' + re.sub(r' \(are you missing[^)]*\)', '', msg))[:160]
        lines.append(f'    <{kind} Remove="{path}" /> <!-- {html.escape(why).replace("--", "- -")} -->\n')
    with open(PROJ, 'w') as f:
        f.write(base.replace(MARK, MARK + (BEGIN + ''.join(lines) if lines else '')))


def main():
    text = open(PROJ).read()
    if BEGIN in text:  # drop the generated part of the list
        start = text.index(BEGIN)
        end = start + len(BEGIN)
        while text[end:].startswith('    <Compile Remove="../') or text[end:].startswith('    <Page Remove="../') or text[end:].startswith('    <Compile Remove="src') or text[end:].startswith('    <Page Remove="src'):
            end = text.index('\n', end) + 1
        text = text[:start] + text[end:]
    aliases_path = os.path.join(PROJ_DIR, ALIASES)  # aliases left out last time are tried again
    with open(aliases_path) as f:
        aliases_text = f.read()
    with open(aliases_path, 'w') as f:
        f.write(aliases_text.replace('// (its class does not compile yet) ', ''))
    xamls = sources('.xaml')
    excluded = collections.OrderedDict()
    for _ in range(80):
        write_project(text, excluded)
        out = subprocess.run(['dotnet', 'build', PROJ, '-v', 'q', '-nologo', '-p:BuildProjectReferences=false'],
                             capture_output=True, text=True).stdout
        errors, alias_lines = collections.OrderedDict(), set()
        for line in out.splitlines():
            m = ERR.match(line.strip())
            if not m:
                continue
            path, number, code, msg = m.groups()
            rel = os.path.relpath(path, PROJ_DIR)
            if rel == ALIASES:
                alias_lines.add(int(number))
            elif '/obj/' in path:
                stem = os.path.basename(path).split('.g.')[0]
                for x in xamls:
                    if os.path.basename(x)[:-5] == stem:
                        errors.setdefault(x, (code, msg))
            else:
                errors.setdefault(rel, (code, msg))
        if alias_lines:
            aliases = open(os.path.join(PROJ_DIR, ALIASES)).read().split('\n')
            for n in alias_lines:
                if not aliases[n - 1].startswith('//'):
                    aliases[n - 1] = '// (its class does not compile yet) ' + aliases[n - 1]
            open(os.path.join(PROJ_DIR, ALIASES), 'w').write('\n'.join(aliases))
            continue
        if not errors:
            break
        before = len(excluded)
        for rel, why in errors.items():
            pair = [rel, rel[:-3]] if rel.endswith('.xaml.cs') else [rel, rel + '.cs'] if rel.endswith('.xaml') else [rel]
            for p in pair:
                if os.path.exists(os.path.join(PROJ_DIR, p)) and p not in excluded:
                    excluded[p] = why
        if len(excluded) == before:
            raise SystemExit('no progress: ' + repr(list(errors.items())[:3]))
    write_project(text, excluded)
    readme = open(os.path.join(ROOT, 'README.md')).read()
    head = '### Left out of the combined project'
    rows = [f'| `{os.path.normpath(os.path.join("006_GarbeVik", p))}` | {(c + ": " + re.sub(r" [(]are you missing[^)]*[)]", "", m))[:160].replace("|", "/")} |'
            for p, (c, m) in excluded.items()]
    section = (head + ' (not compiling yet)\n\nThe combined project\'s exclude list names each file that does not compile yet with the first compiler error that keeps it\n'
               'out (often a class that another left-out file holds). The list only shrinks as the gaps are filled; `006_GarbeVik/update-exclude-list.py` regenerates it.\n\n'
               '| file | first error |\n|---|---|\n' + '\n'.join(rows) + '\n') if rows else (
        head + ' (not compiling yet)\n\nNone: every file of the combined project compiles, save those in the table above. Should a file stop compiling,\n'
        '`006_GarbeVik/update-exclude-list.py` leaves it out with its first compiler error and lists it here.\n')
    readme = readme[:readme.index(head)] + section if head in readme else readme.rstrip('\n') + '\n\n' + section
    open(os.path.join(ROOT, 'README.md'), 'w').write(readme)
    # roots: left-out files not held back only by a type of another left-out file
    defs = collections.defaultdict(set)
    for rel in sources('.cs'):
        for m in re.finditer(r'\b(?:class|struct|enum|interface)\s+(\w+)', open(os.path.join(PROJ_DIR, rel), errors='replace').read()):
            defs[m.group(1)].add(rel)
    def holders(path, seen):
        m = re.search(r"name '(\w+)'", excluded[path][1])
        blockers = [d for d in defs.get(m.group(1), ()) if d in excluded and d != path] if m else []
        if not blockers or path in seen:
            return {path}
        seen.add(path)
        return set().union(*(holders(b, seen) for b in blockers))
    score = collections.Counter(r for p in excluded for r in holders(p, set()))
    print(len(excluded), 'files left out; roots:')
    for path, n in score.most_common(30):
        print(n, path, '|', ' '.join(excluded[path])[:140])


main()
