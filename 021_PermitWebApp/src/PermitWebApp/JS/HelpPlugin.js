// jQuery's helpPopup, which 018's AppUtil.setJavaScriptReference loads for O/O as JS/HelpPlugin.js and the pages with help
// texts wire up once their helpDic (OdowUtil.CreateOOHelpCatch: the help text of each item by its id) is on the page:
// $("[helpbutton='helpbutton']").helpPopup({ ToolTipDiv, HelpContainer, HelpDictionary, CloseButtonID }). No file of the
// product held it; written here in its plainest form from those calls: a help button shows its item's text in the help
// container and the tool tip panel that holds it, the close button hides the panel.
(function ($) {
    $.fn.helpPopup = function (options) {
        var tip = $('#' + options.ToolTipDiv), container = $('#' + options.HelpContainer);
        $('#' + options.CloseButtonID).on('click', function () {
            tip.hide();
            return false;
        });
        return this.on('click', function () {
            container.html(options.HelpDictionary[this.id] || '');
            tip.show();
            return false;
        });
    };
})(jQuery);
