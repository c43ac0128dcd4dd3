// The helpers the compiled pages' scripts call to draw a row they add (the fee adjustment's Add, the deleted vehicles' grid):
// an input's markup with the name, value and attributes given. No file of the product held them; written here in their
// plainest form from their calls.
var CommonJsHelper = {
    value: function (v) { return String(v == null ? "" : v).replace(/&/g, "&amp;").replace(/"/g, "&quot;").replace(/</g, "&lt;"); },
    // (name, checked, disabled) or (name, id, value, attributes, checked, disabled)
    getCheckboxElementString: function (name, a, b, attributes, checked, disabled) {
        if (arguments.length <= 3) { checked = a; disabled = b; attributes = ""; }
        return '<input type="checkbox" name="' + name + '" value="true"' + (checked ? ' checked="checked"' : '') + (disabled ? ' disabled="disabled"' : '') + ' ' + (attributes || '') + '/>';
    },
    // list: the page's SelectListItems ({ Text, Value })
    getDropDownListElementString: function (name, selected, list, attributes) {
        return '<select name="' + name + '" ' + (attributes || '') + '>' + (list || []).map(function (i) {
            return '<option value="' + CommonJsHelper.value(i.Value) + '"' + (String(i.Value) == String(selected) ? ' selected="selected"' : '') + '>' + CommonJsHelper.value(i.Text) + '</option>';
        }).join('') + '</select>';
    },
    getTextBoxElementString: function (name, value, attributes, more) {
        return '<input type="text" name="' + name + '" value="' + CommonJsHelper.value(value) + '" ' + (attributes || '') + ' ' + (more || '') + '/>';
    },
    getTextAreaElementString: function (name, value, attributes) {
        return '<textarea name="' + name + '" ' + (attributes || '') + '>' + CommonJsHelper.value(value) + '</textarea>';
    },
    getHiddenElementString: function (name, value) {
        return '<input type="hidden" name="' + name + '" value="' + CommonJsHelper.value(value) + '"/>';
    }
};

// The page helpers the views' scripts call and no file of the product held, in their plainest form from their calls.
// An element is given as a selector, a DOM element or a jQuery object.
function paddLeft(width, value, fill) { return String(value).padStart(width, fill); }
function disableControlByElement(element) { $(element).prop("disabled", true); }
function disableControlDuringSpinningWheel(element) { $(element).prop("disabled", true); }
function enableControlByElement(element) { $(element).prop("disabled", false); }
// A date box (Kendo's date picker in the product; a text box here) enabled (true) or disabled, and a masked box given its value.
function enableDisableKendoDatePicker(element, enable) { $(element).prop("disabled", !enable); }
function setDataInKendoMaskedTextbox(element, value) { $(element).val(value); }
// The text boxes' masks and calendars (Kendo's masked box and date picker in the product; plain text boxes here, the server
// checks the values), and whether a box is empty or holds only its mask's blanks.
var SetMaskAttributes = { Init: function () { } };
var SetCalendarToTextBoxes = { Init: function () { } };
function checkIfEmptyElementOrMask(element) { return !/[^_\s\/:()-]/.test($(element).val() || ""); }
// A page's Exit asks before leaving it (the tab bar's own words).
function giveAlertMessageForQuit() { return confirm("Unsaved data can be lost. Would you like to proceed?"); }
// A field made required or not (the server checks the value; the second argument some pages give changes nothing here).
function setRequiredFieldValidation(element) { $(element).attr("aria-required", "true"); }
function removeRequiredFieldValidation(element) { $(element).removeAttr("aria-required"); }
// A link or a page address opened in a window of its own.
function openPopup(event, element, url) { window.open(url || element.href); return false; }
// An inquiry's view (the link's page) opened in a window of its own (the title and the dialog's element the pages name aside).
function openInquiryViewInModal(event, element, title, dialog) { window.open(element.href); return false; }
// VEHICLE INQUIRY's form names its Back button as its submit handler (onsubmit="btnbtnBack"): nothing is done on submit.
var btnbtnBack;
// A form's validation made anew at its next validate() (jQuery Validation; the pages' rules are the server's), and the page's
// message lists emptied.
function parseFormAgainForUnObtrusiveValidation(form) { $(form).removeData("validator"); }
function resetValidationSummary() { resetValidationSummaryFromJavaScript(); }
function resetValidationSummaryFromJavaScript() { $(".validation-summary-errors ul, ul.errorMessage").empty(); }
// A message the page's script gives (a text, or a list of them) added to the page's message list, and a text made safe to write into the page.
function displayAjaxErrorMessages(messages) {
    var summary = $("[data-valmsg-summary=true]").first().removeClass("validation-summary-valid").addClass("validation-summary-errors");
    $.each($.isArray(messages) ? messages : [messages], function (i, m) { $("<li/>").text(m).appendTo(summary.find("ul")); });
}
function encodeHtml(value) { return $("<div/>").text(value == null ? "" : value).html(); }
// The field the page names in Form_Focus_Ele (a selector) given the focus.
var FocusManager = { Load: function () { var s = $("#Form_Focus_Ele").val(); if (s) $(s).first().focus(); } };
// A field's watermark (its placeholder) put and taken off, as the inventory pages set it for the inventory type.
var WaterMark = { Init: function () { }, AddWaterMark: function (element, text) { $(element).attr("placeholder", text); }, RemoveWaterMark: function (element) { $(element).removeAttr("placeholder"); } };
