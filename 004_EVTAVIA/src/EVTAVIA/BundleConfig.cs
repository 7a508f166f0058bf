/*
 * Registers ASP.NET Web Optimization bundles for the overview home page as three style and script
 * pairs: the base path, an /old variant and a _New variant. Each pair maps a virtual URL to a list
 * of local files. All three style bundles list the same CSS files in the same order. The script
 * bundles also match, except that the _New one loads Overview_style.js from Content/Overview/js
 * instead of Content/Teko_pakage/js. A page requests a bundle by its virtual path. With
 * optimizations on, the files are joined and minified in listed order; otherwise each file is
 * emitted as its own tag. The paths only resolve after RegisterBundles has added them to the
 * collection.
 */
using System.Web;
using System.Web.Optimization;
using System.Web.Security;

namespace EVTAVIA
{
    /// <summary>
    /// Holds no state; its only member is the static registration method, which adds to whatever
    /// BundleCollection it is given.
    /// </summary>
    public class BundleConfig
    {
        // 有关捆绑的详细信息，请访问 http://go.microsoft.com/fwlink/?LinkId=301862
        public static void RegisterBundles(BundleCollection bundles)
        {
            // Clears the default ignore patterns before any bundle is added. Those defaults skip
            // files such as *.min.js in some optimization modes, so without this line
            // jquery-1.7.2.min.js could drop out of the script bundles while debugging.
            bundles.IgnoreList.Clear();

            //DesktopWeb 概况主页引用样式表及脚本文件
            bundles.Add(new StyleBundle("~/Content/Overview/public_bootstrap").Include(
                                                                            "~/Content/Grid/style/content.css",//公司能量图标
                                                                            "~/Content/Grid/style/shell.css",//这是能量条背景图
                                                                            "~/Content/Grid/style/theme.css",//纯CSS3实现的GMail风格的能量条背景保留

                                                                            "~/Content/Grid/layui1/css/layui.css",  //Layui 2.0.1已下载在本地 下载路径:http://www.layui.com/doc/base/download.html?v=2.0.1
                                                                            "~/Content/Teko_pakage/fonts/iconfont.css", //只是个logo


                                                                            "~/StyleSheet/css/common.css",   //金蝶图标


                                                                            "~/Content/Overview/css/Overview_public.css"
                                                                            ));
            // Scripts run in the order listed here, whether served as one bundled file or as
            // separate tags. Both jquery.js and jquery-1.7.2.min.js set the global jQuery and $
            // when loaded. While Overview_style.js and layui.js run, $ is the first copy;
            // common.js and later page scripts get the second. Reordering these lines changes
            // which version each script sees.
            bundles.Add(new ScriptBundle("~/Content/Overview/public_bootstrap/js").Include(
                                                                                "~/Content/Grid/js/jquery.js",
                                                                                "~/Content/Teko_pakage/js/Overview_style.js",
                                                                                "~/Content/Grid/layui1/layui.js",

                                                                                "~/js/jquery-1.7.2.min.js",
                                                                                "~/js/common.js"
                                                                                ));

            //旧的概况主页引用样式表及脚本文件
            bundles.Add(new StyleBundle("~/Content/Overview/public_bootstrap/old").Include(


                                                                            "~/Content/Grid/style/content.css",//公司能量图标
                                                                            "~/Content/Grid/style/shell.css",//这是能量条背景图
                                                                            "~/Content/Grid/style/theme.css",//纯CSS3实现的GMail风格的能量条背景保留

                                                                            "~/Content/Grid/layui1/css/layui.css",  //Layui 2.0.1已下载在本地 下载路径:http://www.layui.com/doc/base/download.html?v=2.0.1
                                                                            "~/Content/Teko_pakage/fonts/iconfont.css", //只是个logo


                                                                            "~/StyleSheet/css/common.css",   //金蝶图标


                                                                            "~/Content/Overview/css/Overview_public.css"
                                                                            ));
            // The /old style and script bundles repeat the base pair's file lists exactly, but
            // they are separate lists. An edit to one pair does not reach the other, so changes
            // meant for both must be made twice.
            bundles.Add(new ScriptBundle("~/Content/Overview/public_bootstrap/js/old").Include(


                                                                                "~/Content/Grid/js/jquery.js",
                                                                                "~/Content/Teko_pakage/js/Overview_style.js",
                                                                                "~/Content/Grid/layui1/layui.js",

                                                                                "~/js/jquery-1.7.2.min.js",
                                                                                "~/js/common.js"
                                                                                ));

            //DesktopWeb 概况主页引用样式表及脚本文件 


            bundles.Add(new StyleBundle("~/Content/Overview/public_bootstrap_New").Include(
                                                                            "~/Content/Grid/style/content.css",//公司能量图标
                                                                            "~/Content/Grid/style/shell.css",//这是能量条背景图
                                                                            "~/Content/Grid/style/theme.css",//纯CSS3实现的GMail风格的能量条背景保留

                                                                            "~/Content/Grid/layui1/css/layui.css",  //Layui 2.0.1已下载在本地 下载路径:http://www.layui.com/doc/base/download.html?v=2.0.1
                                                                            "~/Content/Teko_pakage/fonts/iconfont.css", //只是个logo


                                                                            "~/StyleSheet/css/common.css",   //金蝶图标


                                                                            "~/Content/Overview/css/Overview_public.css"
                                                                            ));
            // Same order as the other two script bundles. The only difference is that
            // Overview_style.js comes from Content/Overview/js, so pages on the _New paths load
            // that file while the others load the Teko_pakage one.
            bundles.Add(new ScriptBundle("~/Content/Overview/public_bootstrap_New/js").Include(


                                                                                "~/Content/Grid/js/jquery.js",
                                                                                "~/Content/Overview/js/Overview_style.js",
                                                                                "~/Content/Grid/layui1/layui.js",

                                                                                "~/js/jquery-1.7.2.min.js",
                                                                                "~/js/common.js"
                                                                                ));

        }
    }
}
