// Pop-up month calendar with ISO week numbers for GalroZaDateEditStd: w_displayCalendar(id)
// opens it under the input, and a click on a day writes the date as yyyy-MM-dd into the input.
var w_calendar = null;

function w_pad(n) { return (n < 10 ? "0" : "") + n; }

function w_week(d) {
    var t = new Date(d.getFullYear(), d.getMonth(), d.getDate() + 3 - (d.getDay() + 6) % 7);
    var first = new Date(t.getFullYear(), 0, 4);
    return 1 + Math.round(((t - first) / 86400000 - 3 + (first.getDay() + 6) % 7) / 7);
}

function w_displayCalendar(inputId, button) {
    var input = document.getElementById(inputId);
    var m = /^(\d{4})-(\d{2})-(\d{2})$/.exec(input.value);
    var shown = m ? new Date(+m[1], m[2] - 1, 1) : new Date();
    if (w_calendar == null) {
        w_calendar = document.createElement("div");
        w_calendar.className = "w_calendar";
        document.body.appendChild(w_calendar);
    }
    var r = input.getBoundingClientRect();
    w_calendar.style.left = (r.left + window.pageXOffset) + "px";
    w_calendar.style.top = (r.bottom + window.pageYOffset) + "px";
    w_calendar.style.display = "block";
    w_drawCalendar(inputId, shown.getFullYear(), shown.getMonth());
}

function w_drawCalendar(inputId, year, month) {
    var first = new Date(year, month, 1);
    var day = new Date(year, month, 1 - (first.getDay() + 6) % 7);
    var html = "<table><tr><th onclick=\"w_drawCalendar('" + inputId + "'," + year + "," + (month - 1) + ")\">&lt;</th>"
        + "<th colspan='6'>" + year + "-" + w_pad(first.getMonth() + 1) + "</th>"
        + "<th onclick=\"w_drawCalendar('" + inputId + "'," + year + "," + (month + 1) + ")\">&gt;</th></tr>"
        + "<tr><td class='w_week'>Tydz.</td><td>Pn</td><td>Wt</td><td>Śr</td><td>Cz</td><td>Pt</td><td>So</td><td>Nd</td></tr>";
    do {
        html += "<tr><td class='w_week'>" + w_week(day) + "</td>";
        for (var i = 0; i < 7; i++) {
            var text = day.getFullYear() + "-" + w_pad(day.getMonth() + 1) + "-" + w_pad(day.getDate());
            html += "<td class='" + (day.getMonth() == first.getMonth() ? "w_day" : "w_other") + "' onclick=\"w_select('"
                + inputId + "','" + text + "')\">" + day.getDate() + "</td>";
            day.setDate(day.getDate() + 1);
        }
        html += "</tr>";
    } while (day.getMonth() == first.getMonth());
    w_calendar.innerHTML = html + "</table>";
}

function w_select(inputId, text) {
    document.getElementById(inputId).value = text;
    w_calendar.style.display = "none";
}
