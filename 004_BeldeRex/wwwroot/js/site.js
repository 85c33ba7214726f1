// Small helpers shared by the pages: modal partials loaded from the server and the
// { status, message } answers of the Accounts api actions.
(function ($) {
    // Puts server-rendered modal markup into #modal-container and shows its .modal element.
    window.showModal = function (html) {
        var container = $("#modal-container");
        container.html(html);
        container.find(".modal").addClass("show");
        if ($.validator && $.validator.unobtrusive) {
            $.validator.unobtrusive.parse(container);
        }
    };

    $(document).on("click", "[data-dismiss='modal']", function () {
        $(this).closest(".modal").removeClass("show");
    });

    // Reads a member of a JSON answer whether the server wrote it camelCase or PascalCase.
    window.prop = function (o, name) {
        if (!o) { return undefined; }
        return o[name] !== undefined ? o[name] : o[name.charAt(0).toUpperCase() + name.slice(1)];
    };

    // Posts a plain form to an action that answers with a redirect, so the page follows it.
    window.postForm = function (url, data) {
        var form = $("<form method='post'>").attr("action", url);
        $.each(data || {}, function (name, value) {
            form.append($("<input type='hidden'>").attr("name", name).val(value));
        });
        form.appendTo(document.body)[0].submit();
    };

    // Parses an api answer, which may come as text or as an object.
    window.parseApiResponse = function (data) {
        if (typeof data === "string") {
            try { return JSON.parse(data); } catch (e) { return { status: "", message: data }; }
        }
        return data || {};
    };
})(jQuery);
