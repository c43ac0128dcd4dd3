namespace Utility.Core.Extensions
{
    using System.IO;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewEngines;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    /// <summary>
    /// Renders a view into a string with the controller's own context (the VIN decoder pop-up of the
    /// permit and vehicle pages). A name ending in ".cshtml" is taken as a path ("~/Views/..."),
    /// any other name is looked up as the views of the controller are. A missing view gives a
    /// sentence in place of markup, as ICoreUtil.RenderViewToString does.
    /// </summary>
    public static class ControllerExtensions
    {
        public static async Task<string> RenderViewAsync<TModel>(this Controller controller, string viewName, TModel model, bool partial = false)
        {
            if (string.IsNullOrEmpty(viewName))
                viewName = controller.ControllerContext.ActionDescriptor.ActionName;

            controller.ViewData.Model = model;

            using (var writer = new StringWriter())
            {
                var viewEngine = controller.HttpContext.RequestServices.GetService(typeof(ICompositeViewEngine)) as ICompositeViewEngine;
                ViewEngineResult viewResult = viewName.EndsWith(".cshtml")
                    ? viewEngine.GetView(null, viewName, !partial)
                    : viewEngine.FindView(controller.ControllerContext, viewName, !partial);

                if (!viewResult.Success)
                    return "A view with the name " + viewName + " could not be found";

                var viewContext = new ViewContext(controller.ControllerContext, viewResult.View, controller.ViewData, controller.TempData, writer, new HtmlHelperOptions());
                await viewResult.View.RenderAsync(viewContext);
                return writer.GetStringBuilder().ToString();
            }
        }
    }
}
