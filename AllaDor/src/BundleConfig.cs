/*
 * Registers the script and style bundles that views load by virtual path. Each path then serves
 * its listed files as one response, combined and minified when optimizations are on. The bundles
 * are added once, at startup, and script and style files go into separate bundle types.
 */
using System.Linq;
using System.Web;
using System.Web.Optimization;

namespace AllaDor
{
    public class BundleConfig
    {
        // For more information on bundling, visit http://go.microsoft.com/fwlink/?LinkId=254725
        public static void RegisterBundles(BundleCollection bundles)
            {
            // Emptying the ignore list turns off the default exclusions. A wildcard such as
            // jquery.validate* or modernizr-* then also picks up any minified, debug or
            // IntelliSense variants lying next to the plain file.
            bundles.IgnoreList.Clear();
            
            // {version} matches the version number in the file name, so this path keeps working
            // after the script is upgraded.
            bundles.Add(new ScriptBundle("~/bundles/jquery").Include(
                        "~/Scripts/jquery-{version}.js"));

            bundles.Add(new ScriptBundle("~/bundles/jqueryui").Include(
                        "~/Scripts/jquery-ui-{version}.js"));

            bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
                        "~/Scripts/jquery.unobtrusive*",
                        "~/Scripts/jquery.validate*"));

            // Use the development version of Modernizr to develop with and learn from. Then, when you're
            // ready for production, use the build tool at http://modernizr.com to pick only the tests you need.
            bundles.Add(new ScriptBundle("~/bundles/modernizr").Include(
                        "~/Scripts/modernizr-*"));
            // Included by a fixed path with no version token, so moving or renaming the file means
            // editing this line.
            bundles.Add(new ScriptBundle("~/bundles/office").Include("~/Scripts/Office/1.1/office.js"));

            // The theme files are listed one by one because their order is kept in the combined
            // output: core comes first and theme comes last, so the theme's rules win ties.
            bundles.Add(new StyleBundle("~/Content/themes/base/css").Include(
                        "~/Content/themes/base/jquery.ui.core.css",
                        "~/Content/themes/base/jquery.ui.resizable.css",
                        "~/Content/themes/base/jquery.ui.selectable.css",
                        "~/Content/themes/base/jquery.ui.accordion.css",
                        "~/Content/themes/base/jquery.ui.autocomplete.css",
                        "~/Content/themes/base/jquery.ui.button.css",
                        "~/Content/themes/base/jquery.ui.dialog.css",
                        "~/Content/themes/base/jquery.ui.slider.css",
                        "~/Content/themes/base/jquery.ui.tabs.css",
                        "~/Content/themes/base/jquery.ui.datepicker.css",
                        "~/Content/themes/base/jquery.ui.progressbar.css",
                        "~/Content/themes/base/jquery.ui.theme.css"));
            
            // Files are combined in the listed order, so the plugin comes before the helper
            // script.
            bundles.Add(new ScriptBundle("~/bundles/jqueryblockui").Include(
                        "~/Scripts/jquery.blockUI.js",
                "~/Scripts/blockUIHelper.js"));

            // Relative url() references inside the CSS resolve against this bundle path, not
            // against the Content folder.
            bundles.Add(new StyleBundle("~/bundles/loader").Include(
                        "~/Content/loader.css"));
            }
        }
}
