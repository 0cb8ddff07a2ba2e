using System.Linq;
using System.Xml.Linq;
using WinFormsTestApp;
using Xunit;

// The program's forms and its resource folder are shared state: run one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinFormsTestApp.Tests
{
    static class Helpers
    {
        /// <summary>
        /// An App read from an Application element whose required parts are empty, with the given
        /// elements in place of those of the same name.
        /// </summary>
        public static Form1.App App(string strElements = "", string strBitDepth = "64 Bit")
        {
            XElement xe = XElement.Parse("<Application Name='Product' ProductYear='2025' BitDepth='" + strBitDepth + "'>" +
                "<Processor><Minimum /><Recommended /></Processor><Memory><Minimum /><Recommended /></Memory>" +
                "<Displays><Minimum DirectXVersion='' BitsPerPixel='' /><Recommended DirectXVersion='' BitsPerPixel='' /></Displays></Application>");
            XElement[] replacements = XElement.Parse("<x>" + strElements + "</x>").Elements().ToArray();
            xe.Elements().Where(e => replacements.Any(r => r.Name == e.Name)).Remove();
            xe.Add(replacements);
            return new Form1.App(xe);
        }
    }
}
