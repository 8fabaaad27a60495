// Stand-in for ASP.NET's System.Web.Optimization package, which no registry serves: only the
// members BundleConfig and Global.asax call. It keeps the registered bundles and their files;
// the pages link no bundle, so nothing is combined or minified.
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public class Bundle
    {
        public Bundle(string virtualPath)
        {
            Path = virtualPath;
            Files = new List<string>();
        }

        public string Path { get; private set; }
        public List<string> Files { get; private set; }

        public Bundle Include(params string[] virtualPaths)
        {
            Files.AddRange(virtualPaths);
            return this;
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath)
        {
        }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath)
        {
        }
    }

    public class BundleCollection : List<Bundle>
    {
        public BundleCollection()
        {
            IgnoreList = new List<string>();
        }

        /// <summary>File patterns left out of every bundle.</summary>
        public List<string> IgnoreList { get; private set; }
    }

    public static class BundleTable
    {
        private static readonly BundleCollection bundles = new BundleCollection();

        public static BundleCollection Bundles
        {
            get { return bundles; }
        }
    }
}
