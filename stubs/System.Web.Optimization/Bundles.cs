// Stand-in for Microsoft.AspNet.Web.Optimization (not served by any registry here): only the members that
// 004_EVTAVIA's BundleConfig calls. Bundles are kept in a collection by virtual path with the files they
// include; nothing is minified or served.
using System.Collections;
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public class Bundle
    {
        private readonly List<string> files = new List<string>();

        public Bundle(string virtualPath)
        {
            Path = virtualPath;
        }

        public string Path { get; private set; }

        public virtual Bundle Include(params string[] virtualPaths)
        {
            files.AddRange(virtualPaths);
            return this;
        }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath) { }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath) { }
    }

    /// <summary>File patterns left out of bundles.</summary>
    public class IgnoreList : List<string>
    {
    }

    public class BundleCollection : IEnumerable<Bundle>
    {
        private readonly Dictionary<string, Bundle> bundles = new Dictionary<string, Bundle>(StringComparer.OrdinalIgnoreCase);

        public BundleCollection()
        {
            IgnoreList = new IgnoreList();
        }

        public IgnoreList IgnoreList { get; private set; }

        /// <summary>A bundle replaces an earlier one with the same virtual path.</summary>
        public void Add(Bundle bundle)
        {
            bundles[bundle.Path] = bundle;
        }

        public IEnumerator<Bundle> GetEnumerator()
        {
            return bundles.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class BundleTable
    {
        private static readonly BundleCollection bundles = new BundleCollection();

        public static BundleCollection Bundles { get { return bundles; } }
    }
}
