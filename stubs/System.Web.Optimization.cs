// Stand-in for System.Web.Optimization (Microsoft.AspNet.Web.Optimization is not served here): bundles
// are registered by name, and Styles.Render writes a stylesheet link for each file of a registered bundle.
// Nothing is bundled or minified.
using System.Collections.Generic;
using System.Linq;

namespace System.Web.Optimization
{
    public class Bundle
    {
        public Bundle(string virtualPath) { Path = virtualPath; }

        public string Path { get; }
        public List<string> Files { get; } = new List<string>();

        public Bundle Include(params string[] virtualPaths)
        {
            Files.AddRange(virtualPaths);
            return this;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath) { }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath) { }
    }

    public class BundleCollection : List<Bundle> { }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public static class Styles
    {
        public static IHtmlString Render(params string[] paths)
        {
            var files = BundleTable.Bundles.Where(b => paths.Contains(b.Path)).SelectMany(b => b.Files);
            return new HtmlString(string.Concat(files.Select(f =>
                "<link href=\"" + VirtualPathUtility.ToAbsolute(f) + "\" rel=\"stylesheet\" />\n")));
        }
    }
}
