/*
 * Stores help text as a tree of modules, each holding named functions, and each function holding
 * English and French content, then looks up one entry by module, function and language. getContent
 * picks the first module whose name matches, ignoring case, and searches its functions for the
 * requested name, falling back to a function named "*". The constructors create the lists and the
 * Content object, so a new tree can be filled without null checks.
 */
using GenUtil.Util;
using System.Collections.Generic;

namespace GenUtil.Dto.vo
{
    public class HelpVo
    {
        public HelpVo()
        {
            Modules = new List<HelpVo.Module>();
        }

        public List<HelpVo.Module> Modules { get; set; }

        /// <summary>
        /// Returns "" when no content is found. It can return null when the chosen entry's
        /// EnglishContent was never set, because Content leaves both strings null.
        /// </summary>
        public string getContent(string moduleName, string functionName, string langPref)
        {
            string helpText = "";
            HelpVo.Content fc = null;
            foreach (HelpVo.Module mod in Modules)
            {
                if (StringUtil.equalsIgnoreCase(mod.Name, moduleName))
                {
                    foreach (HelpVo.Function f in mod.Functions)
                    {
                        if (StringUtil.equalsIgnoreCase(f.Name, functionName))
                        {
                            fc = f.Content;
                            break;
                        }
                    }
                    // The "*" entry is a module-wide default used only when no function name
                    // matched. With functions "Save" and "*", a request for "Print" gets the "*"
                    // content.
                    if (fc == null)
                    {
                        foreach (HelpVo.Function f in mod.Functions)
                        {
                            if (StringUtil.equalsIgnoreCase(f.Name, "*"))
                            {
                                fc = f.Content;
                                break;
                            }
                        }
                    }
                    // Searching stops at the first matching module even when it has neither a
                    // matching function nor "*", so a later module with the same name is never
                    // searched.
                    break;
                }
            }
            if (fc != null)
            {
                // French is used only when preferred and FrenchContent is not null or empty;
                // otherwise English is returned.
                if (StringUtil.equalsIgnoreCase(langPref, Constants.LanguagePreferences.FRENCH) && !string.IsNullOrEmpty(fc.FrenchContent))
                {
                    // Single quotes in French text get a backslash, so l'aide becomes l\'aide;
                    // English text is returned without this escaping.
                    helpText = fc.FrenchContent.Replace("'", "\\'");
                }
                else
                {
                    helpText = fc.EnglishContent;
                }
            }

            return helpText;
        }

        public class Module
        {
            public Module()
            {
                Functions = new List<HelpVo.Function>();
            }

            public string Name { get; set; }
            public List<HelpVo.Function> Functions { get; set; }
        }

        public class Function
        {
            public Function()
            {
                Content = new HelpVo.Content();
            }

            public string Name { get; set; }
            public HelpVo.Content Content { get; set; }
        }

        public class Content
        {
            public string EnglishContent { get; set; }
            public string FrenchContent { get; set; }
        }
    }
}
