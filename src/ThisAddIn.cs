/*
 * Keeps the Excel application and the VSTO factory in the static Globals class for the rest of the
 * add-in. The ThisAddIn constructor fills Globals, so it must run before Globals.Ribbons or
 * Globals.ThisAddIn.Application is read.
 */
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelSMS
{
    public partial class ThisAddIn
    {
        internal Excel.Application Application;

        public ThisAddIn(ApplicationFactory factory, Excel.Application application)
        {
            Globals.Factory = factory;
            Globals.ThisAddIn = this;
            Application = application;
        }
    }

    internal sealed partial class Globals
    {
        internal static ThisAddIn ThisAddIn;
        internal static ApplicationFactory Factory;

        internal static ThisRibbonCollection Ribbons
        {
            // Each read builds a new collection, but over the one shared factory, so it finds the
            // same ribbons.
            get { return new ThisRibbonCollection(Factory.GetRibbonFactory()); }
        }
    }

    internal sealed partial class ThisRibbonCollection : RibbonCollectionBase
    {
        internal ThisRibbonCollection(RibbonFactory factory) : base(factory) { }
    }
}
