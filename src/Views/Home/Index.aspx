<%@ Page Inherits="System.Web.Mvc.ViewPage" %>
<%@ Import Namespace="System.Web.Mvc.Html" %>
<!DOCTYPE html>
<html>
<head><title>Grid</title></head>
<body>
<form id="grid">
<% foreach (var field in new[] { "page", "orderBy", "filter", "groupBy" }) { %>
    <%: field %> <input name="<%: field %>" value="<%: ViewData[field] %>" />
<% } %>
    <button>Show</button>
</form>
<table><tr><th>Id</th><th>Name</th></tr><tbody id="rows"></tbody></table>
<p id="total"></p>
<%: Html.ActionLink("Other page", "other") %>
<script>
var form = document.getElementById("grid"), table = document.getElementById("rows");
// A group is a row with its Key, above the rows of its Items.
function show(rows) {
    rows.forEach(function (row) {
        var tr = table.insertRow();
        (row.Items ? [row.Key] : [row.Id, row.Name]).forEach(function (value) { tr.insertCell().textContent = value; });
        if (row.Items) show(row.Items);
    });
}
function load() {
    fetch("<%: Url.Action("_Index") %>", { method: "POST", body: new URLSearchParams(new FormData(form)) })
        .then(function (response) { return response.json(); })
        .then(function (answer) {
            table.innerHTML = "";
            show(answer.data);
            document.getElementById("total").textContent = "Total: " + answer.total;
        });
    return false;
}
form.onsubmit = load;
load();
</script>
</body>
</html>
