// Stand-in for the VSTO runtime (Microsoft.Office.Tools) and the Office type library: only what
// the add-in calls. The Excel stand-in (stubs/ExcelStandIn) draws the ribbon these types describe.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    /// <summary>
    /// Imitates the VSTO ribbon types as plain objects: factories create tabs, groups, boxes and
    /// buttons, each ribbon registers itself with its factory, and events fire only through
    /// PerformClick and PerformLoad.
    /// </summary>
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
    public class RibbonControlEventArgs : EventArgs { }
    public class RibbonUIEventArgs : EventArgs { }
    public enum RibbonBoxStyle { Horizontal, Vertical }

    public class RibbonComponent : Component
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonDialogLauncher : RibbonComponent { }

    public class RibbonButton : RibbonComponent
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public event RibbonControlEventHandler Click;
        public void PerformClick() { Click?.Invoke(this, new RibbonControlEventArgs()); }
    }

    public class RibbonBox : RibbonComponent
    {
        public RibbonBoxStyle BoxStyle { get; set; }
        public List<RibbonComponent> Items { get; } = new List<RibbonComponent>();
    }

    public class RibbonGroup : RibbonBox
    {
        public RibbonDialogLauncher DialogLauncher { get; set; }
    }

    public class RibbonTab : RibbonComponent
    {
        public List<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonFactory
    {
        internal readonly List<RibbonBase> Ribbons = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonBox CreateRibbonBox() { return new RibbonBox(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonDialogLauncher CreateRibbonDialogLauncher() { return new RibbonDialogLauncher(); }
    }

    public class RibbonBase : RibbonComponent
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; }
        public string RibbonType { get; set; }
        public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event RibbonUIEventHandler Load;
        public void PerformLoad() { Load?.Invoke(this, new RibbonUIEventArgs()); }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;
        public RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        protected T GetRibbon<T>() where T : RibbonBase { return factory.Ribbons.OfType<T>().FirstOrDefault(); }
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory
    {
        private readonly Ribbon.RibbonFactory ribbonFactory = new Ribbon.RibbonFactory();
        public Ribbon.RibbonFactory GetRibbonFactory() { return ribbonFactory; }
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public interface Application
    {
        /// <summary>
        /// Excel's real Application interface has very many members, but this stub has only
        /// Selection.
        /// </summary>
        object Selection { get; }
    }
}

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Office's IRibbonUI has members such as Invalidate, but this stub has none.
    /// </summary>
    public interface IRibbonUI { }
}
