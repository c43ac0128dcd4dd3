using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// The constructor leaves Modules null, so getContent throws NullReferenceException until
    /// Modules is assigned.
    /// </summary>
    public class HelpVo
    {
        public HelpVo()
        {
        }
        public bool IsInternal { get; set; }
        /// <summary>
        /// Get all the modules for the Help
        /// </summary>
        public List<Module> Modules { get; set; }

        /// <summary>
        /// Method used to fetch the help content for the given module and function.
        /// Get the function content for the given module/function. If the function is not found then retrieve the content
        /// for the (*) function in the same module
        /// </summary>
        public List<string> getContent(string moduleName, string functionName, string langPref)
        {
            List<string> contentList = new List<string>();
            Content content = null;
            // Only the first module whose name matches is searched. The loop breaks there even if
            // nothing matched, so a later module of the same name is never tried.
            foreach (Module module in this.Modules)
            {
                if (StringUtil.equalsIgnoreCase(module.Name, moduleName))
                {
                    foreach (Function function in module.Functions)
                    {
                        if (StringUtil.equalsIgnoreCase(function.Name, functionName))
                        {
                            content = function.Content;
                            break;
                        }
                    }
                    // Also reached when the matched function's Content was set to null, which then
                    // falls back to the "*" entry.
                    if (content == null)
                    {
                        foreach (Function function in module.Functions)
                        {
                            if (StringUtil.equalsIgnoreCase(function.Name, "*"))
                            {
                                content = function.Content;
                                break;
                            }
                        }
                    }
                    break;
                }
            }
            // No matching module, or neither a matching function nor a "*" entry, yields an empty
            // list.
            if (content != null)
            {
                if (StringUtil.equalsIgnoreCase(langPref, Constants.LanguagePreferences.FRENCH)
                    && !string.IsNullOrEmpty(content.FrenchContent))
                {
                    //Always get the French content when this language preference
                    contentList.Add(content.FrenchContent);
                }
                else
                {
                    // IsInternal is read only here: external users get EnglishContentExternal
                    // unless it is blank, and everyone else in this branch gets EnglishContent.
                    if (!IsInternal && !StringUtil.isEmptyTrim(content.EnglishContentExternal))
                    {
                        contentList.Add(content.EnglishContentExternal);
                    }
                    else
                    {
                        contentList.Add(content.EnglishContent);
                    }
                }
                // ParentContent, when not empty, is always appended second. Example: an external
                // user asks for French, FrenchContent is "", and external text and a parent are
                // both set; the result is [EnglishContentExternal, ParentContent].
                if (!StringUtil.isEmpty(content.ParentContent))
                {
                    contentList.Add(content.ParentContent);
                }
            }
            return contentList;
        }
        /// <summary>
        /// Bean used to represent a Module
        /// </summary>
        public class Module
        {
            public Module()
            {
                Functions = new List<Function>();
            }
            /// <summary>
            /// Name of the module
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Collection of help per function
            /// </summary>
            public List<Function> Functions { get; set; }
        }
        /// <summary>
        /// Bean used to represent a Function
        /// </summary>
        public class Function
        {
            public Function()
            {
                Content = new Content();
            }
            /// <summary>
            /// Name of the function
            /// </summary>
            public string Name { get; set; }
            public Content Content { get; set; }
        }
        /// <summary>
        /// Help content
        /// </summary>
        public class Content
        {
            /// <summary>
            /// Reference help description
            /// </summary>
            public string ParentContent { get; set; }
            /// <summary>
            /// English Help
            /// </summary>
            public string EnglishContent { get; set; }
            /// <summary>
            /// External English help in case of external help
            /// </summary>
            public string EnglishContentExternal { get; set; }
            /// <summary>
            /// French Help
            /// </summary>
            public string FrenchContent { get; set; }
        }
    }
}
