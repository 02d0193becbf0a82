#!/usr/bin/env bash
# Starts the site on a free loopback port and uses the page as a browser does.
cd "$(dirname "$0")/.."
port=8080
while (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null; do port=$((port + 1)); done
PORT=$port ./start.sh &
site=$!
trap 'kill $site; wait $site' EXIT
page=http://127.0.0.1:$port/Trading/OptionValueCalculator.aspx
log=src/App_Data/ErrorLog.txt
for i in $(seq 180); do curl -sf -o /dev/null $page && break; kill -0 $site && sleep 1 || break; done

# Opens the page as the browser $1, then posts it back with the fields that follow.
post() {
    local agent=$1 name args=()
    html=$(curl -s -A "$agent" $page)
    for name in __VIEWSTATE __EVENTVALIDATION; do
        args+=(--data-urlencode "$name=$(sed -n "s/.*id=\"$name\" value=\"\([^\"]*\)\".*/\1/p" <<<"$html")")
    done
    for name in "${@:2}"; do args+=(--data-urlencode "$name"); done
    html=$(curl -s -A "$agent" "${args[@]}" $page)
}
# spot strike volatility rate yield days, rdbCall or rdbPut, rdbUSD or rdbEUR, market value
calculate() {
    post Mozilla txtSpotPrice=$1 txtStrikePrice=$2 txtVolatility=$3 txtInterestRate=$4 txtDividendYield=$5 \
        txtDaysUntilExpiration=$6 OptionType=$7 ExerciseStyle=$8 txtMarketValue=$9 btnCalculate=Calculate
}
clear_as() { post "$1" txtSpotPrice=100 OptionType=rdbPut ExerciseStyle=rdbEUR btnClear=Clear; }
value() { grep -o "id=\"$1\"[^>]*" <<<"$html" | sed -n 's/.*value="\([^"]*\)".*/\1/p'; }
checked() { grep -q "id=\"$1\"[^>]*checked" <<<"$html"; }
# The twelve cells, call and put in turn, then the market value.
results() { echo $(sed -n 's/.*<td id="div[A-Za-z]*">\([^<]*\)<.*/\1/p' <<<"$html") $(value txtMarketValue); }
cleared() { ! grep -q 'type="text" value=' <<<"$html" && checked rdbCall && checked rdbUSD && ! checked rdbPut && ! checked rdbEUR; }
on() { grep -q "action=\"$1\"" <<<"$html"; }

test_page_opens() {
    html=$(curl -s $page)
    grep -q ">Option Value Calculator" <<<"$html" && grep -q PopupHeader <<<"$html" && cleared && grep -q 'href="/CSS/Grid.css"' <<<"$html"
}
test_clear() { clear_as Mozilla && cleared && on OptionValueCalculator.aspx; }
test_clear_tablet() {
    clear_as "Mozilla (iPad) Mobile" && cleared && on /Tablet/OptionCalculatorTablet.aspx
}
test_calculate_european() {
    calculate 100 100 20 5 0 365 rdbCall rdbEUR
    [ "$(results)" = "10.4506 5.5735 0.6368 -0.3632 0.0188 0.0188 -0.0176 -0.0045 0.3752 0.3752 0.5323 -0.4189 10.4506" ]
}
test_american_put_exercises_early() {
    calculate 100 100 20 5 0 365 rdbCall rdbUSD
    results | awk '{ exit sprintf("%.2f %.2f", $1, $2) != "10.45 6.09" }'
}
test_market_value_follows_type() {
    calculate 50 55 35 3 2 90 rdbPut rdbEUR
    results | awk '{ exit !($1 == 1.6946 && $2 == 6.5352 && $13 == 6.5352) }' &&
        calculate 100 100 "" 5 0 365 rdbPut rdbEUR 5.5735 && [ "$(results | cut -d' ' -f2,9)" = "5.5735 0.3752" ]
}
test_blank_rate_and_yield_are_0() {
    calculate 100 100 20 "" "" 365 rdbCall rdbEUR
    [ "$(value txtInterestRate) $(value txtDividendYield) $(results | cut -d' ' -f1)" = "0 0 7.9656" ]
}
test_bad_spot_price_is_logged() {
    local entry=" | OptionValueCalculator.aspx | btnCalculate_Click | " before
    before=$(grep -c "$entry" $log 2>/dev/null)
    calculate abc 100 20 5 0 365 rdbCall rdbEUR
    [ -z "$(results)" ] && [ $(grep -c "$entry" $log) = $((before + 1)) ] &&
        tail -n 1 $log | grep -q "^  at "
}

passed=0 failed=0
for test in $(declare -F | awk '$3 ~ /^test_/ { print $3 }'); do
    if $test; then passed=$((passed + 1)); echo "ok $test"; else failed=$((failed + 1)); echo "FAILED $test"; fi
done
echo "$passed passed, $failed failed"
[ $failed = 0 ]
