// Request object for the page's own address, so that script reads a query-string value as
// server code does: Request.QueryString("name") gives the decoded value, or "" when absent.
var Request = {
    QueryString: function (name) {
        var pairs = window.location.search.substring(1).split("&");
        for (var i = 0; i < pairs.length; i++) {
            var pair = pairs[i].split("=");
            if (decodeURIComponent(pair[0]) == name)
                return decodeURIComponent((pair[1] || "").replace(/\+/g, " "));
        }
        return "";
    }
};
