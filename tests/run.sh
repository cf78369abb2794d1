#!/usr/bin/env bash
cd "$(dirname "$0")/.." && dotnet build src -o bin >/dev/null || exit 1
export HOME=$(mktemp -d) LANG=C.UTF-8
mkdir $HOME/docs && echo 'PDF 1' > $HOME/docs/d1
sed -i 's#<value>.*</value>#<value>http://127.0.0.1:18085/</value>#' bin/ePrint.exe.config
python3 stubs/printshop.py 18085 secret $HOME/docs 2>/dev/null & stub=$!
sleep 1
pass=0 fail=0
run() { out=$(mono bin/ePrint.exe "$@" 2>&1); code=$?; }
ok() { if [ $? = 0 ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1: $code $out"; fi; }

run message
[[ $code$out = 1*unprotection* ]]; ok 'no key stored'
run key secret
run printer P1; first=$out; run printer P2
[ "$(echo $first $out | tr -d ' ')" = '{"id":1,"name":"P1"}{"id":2,"name":"P2"}' ]; ok printer
run message
[ "$(echo $out | tr -d ' ')" = '{"printers":["P1","P2"],"documents":["d1"]}' ]; ok message
run file d1
cmp -s "$out" $HOME/docs/d1; ok file
run file nothing
[ "$code $out" = "1 Unable to find the specified file." ]; ok 'unknown file'
run key wrong
run message
[ "$code $out" = '1 Wystąpił problem z z połączeniem z serwisem API' ]; ok 'refused key, message'
run printer P3
[[ $code$out = 0*'"invalid API key"'* ]]; ok 'refused key, printer'
kill $stub; wait $stub 2>/dev/null
run printer P3
[ "$code $out" = '1 Wystąpił problem z połączeniem do API' ]; ok 'stand-in stopped'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
