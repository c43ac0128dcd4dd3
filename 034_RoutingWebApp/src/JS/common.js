// The functions the permit (021) and routing (034) pages' scripts call, which 018's AppUtil.setJavaScriptReference loads as
// JS/common.js (O/O and Routing). No file of the product held it; written here in their plainest form from their calls.

// McsPage and McsPageForPopUps (testForTimeout) write minutesToWarning, minutesBeforeLoggedOut and loginUrl into the page
// and call this on each load: the session's countdown starts again, a warning comes minutesToWarning minutes before its
// end (none when 0, as a blank TimeOutWarn gives), and at its end the window goes to loginUrl.
var sessionWarnTimer, sessionEndTimer;
function resetSessionTime() {
    clearTimeout(sessionWarnTimer);
    clearTimeout(sessionEndTimer);
    if (typeof minutesBeforeLoggedOut == 'undefined' || minutesBeforeLoggedOut <= 0) return;
    if (minutesToWarning > 0 && minutesToWarning < minutesBeforeLoggedOut) {
        sessionWarnTimer = setTimeout(function () { alert('Your session ends in ' + minutesToWarning + ' minutes.'); },
            (minutesBeforeLoggedOut - minutesToWarning) * 60000);
    }
    sessionEndTimer = setTimeout(function () { top.location = loginUrl; }, minutesBeforeLoggedOut * 60000);
}

// McsPage and the permit menu call these after each load "for the client display" (French users also the second). The
// sites ship no style sheet, so there is no style to apply.
function applyStyle() { }
function applyStyleForFrench() { }

// The pages' select boxes (badFixSelectBoxDataWidthIE after load): a fix of their width that Internet Explorer alone
// needed; other browsers draw them whole.
function badFixSelectBoxDataWidthIE() { }

// AppUtil.setDefaultButton: Enter pressed in the panel presses its default button.
function clickButton(e, button) {
    if ((e.keyCode || e.which) == 13 && button) {
        button.click();
        return false;
    }
    return true;
}

// ODOWConstants.GiveJavascriptStringForPopup (a report's DisplayPage) and the header's links: the page in a new window
// the size of the screen.
function openInPopup(url) {
    window.open(url, '_blank', 'height=' + screen.availHeight + ',width=' + screen.availWidth +
        ',scrollbars=yes,status=yes,left=0,top=0,toolbar=no,menubar=no,resizable=yes').focus();
}

// Frames/Header (maximize(self, false)): the window fills the screen.
function maximize(win) {
    win.moveTo(0, 0);
    win.resizeTo(screen.availWidth, screen.availHeight);
}

// UCPermitEdits: the text of the box that holds an error is selected.
function SelectText(id) {
    var box = document.getElementById(id);
    if (box) {
        box.focus();
        box.select();
    }
}

// UCCondition: the panel's scroll position is kept in a hidden field across postbacks.
function SetDivPosition(panelId, hiddenId) {
    var panel = document.getElementById(panelId), hidden = document.getElementById(hiddenId);
    if (!panel || !hidden) return;
    panel.scrollTop = parseInt(hidden.value, 10) || 0;
    panel.onscroll = function () { hidden.value = panel.scrollTop; };
}

// The special fields' boxes (SFGridview, UCSpecialFieldView) on a key: digits (the filter extender keeps other
// characters out); with 'Y' also one decimal point and one digit after it.
function checkingSFDecimalValues(box, decimals) {
    var e = window.event, key = String.fromCharCode(e.which || e.keyCode), point = box.value.indexOf('.');
    if (key == '.') return decimals == 'Y' && point < 0;
    return !(point >= 0 && box.selectionStart > point && box.value.length - point > 1);
}

// PERMIT DEFINITION's check boxes on a click, as the page sets the same controls on a postback: setEnableDisable and
// setDisableEnableCheckbox enable the controls named (ids separated by commas) while the box is ticked, setDisableEnable
// while it is not; setUnCheckCheckbox and setOnlyOneChacked untick the box named once this one is ticked.
function setControlsEnabled(ids, enabled) {
    ids.split(',').forEach(function (id) {
        var control = document.getElementById(id);
        if (control) control.disabled = !enabled;
    });
}
function setEnableDisable(box, ids) { setControlsEnabled(ids, box.checked); }
function setDisableEnableCheckbox(box, ids) { setControlsEnabled(ids, box.checked); }
function setDisableEnable(box, ids) { setControlsEnabled(ids, !box.checked); }
function setUnCheckCheckbox(box, id) {
    var other = document.getElementById(id);
    if (other && box.checked) other.checked = false;
}
function setOnlyOneChacked(box, id) { setUnCheckCheckbox(box, id); }

// The rule and condition editors (PERMIT DEFINITION's advance duration, UCPermitDynamicRule, UCCondition): the box last
// focused takes the variable picked in the list (Add Variable) or the condition's tag at its caret; the button posts
// nothing.
var insertTarget;
function updateDynamicFocus(id) { insertTarget = document.getElementById(id); }
function updateConditionFocus(id) { insertTarget = document.getElementById(id); }
function insertAtCaret(text) {
    if (!insertTarget || !text) return false;
    var at = insertTarget.selectionStart, value = insertTarget.value;
    insertTarget.value = value.substring(0, at) + text + value.substring(insertTarget.selectionEnd);
    insertTarget.focus();
    insertTarget.selectionStart = insertTarget.selectionEnd = at + text.length;
    return false;
}
function InsertTagAdvance(listId) { insertAtCaret(document.getElementById(listId).value); return false; }
function InsertTag(listId) { insertAtCaret(document.getElementById(listId).value); return false; }
function InsertConditionTag(tag) { insertAtCaret(tag); return false; }
