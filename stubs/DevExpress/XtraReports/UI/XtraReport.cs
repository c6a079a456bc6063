// Stand-in for DevExpress (no maker source): report object model (bands and controls kept as data); the
// report engine is not rebuilt, so nothing is laid out, exported or printed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum BandKind { TopMargin, ReportHeader, PageHeader, GroupHeader, Detail, DetailReport, GroupFooter, ReportFooter, PageFooter, BottomMargin, SubBand }

    public class XRControl
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public TextAlignment TextAlignment { get; set; }
        public PaddingInfo Padding { get; set; }
        public bool WordWrap { get; set; } = true;
        public RectangleF BoundsF { get; set; }
        public PointF LocationF { get => BoundsF.Location; set => BoundsF = new RectangleF(value, BoundsF.Size); }
        public SizeF SizeF { get => BoundsF.Size; set => BoundsF = new RectangleF(BoundsF.Location, value); }
        public float LeftF { get => BoundsF.X; set => BoundsF = new RectangleF(value, BoundsF.Y, BoundsF.Width, BoundsF.Height); }
        public float TopF { get => BoundsF.Y; set => BoundsF = new RectangleF(BoundsF.X, value, BoundsF.Width, BoundsF.Height); }
        public float WidthF { get => BoundsF.Width; set => BoundsF = new RectangleF(BoundsF.X, BoundsF.Y, value, BoundsF.Height); }
        public float HeightF { get => BoundsF.Height; set => BoundsF = new RectangleF(BoundsF.X, BoundsF.Y, BoundsF.Width, value); }
        public XRControlCollection Controls { get; } = new XRControlCollection();
        public event PrintEventHandler BeforePrint;
        internal void RaiseBeforePrint() { BeforePrint?.Invoke(this, new PrintEventArgs()); foreach (var c in Controls) c.RaiseBeforePrint(); }
    }

    public class XRControlCollection : List<XRControl> { }

    public class XRLabel : XRControl { }
    public class XRPanel : XRControl { }

    public class XRPageInfo : XRLabel
    {
        public PageInfo PageInfo { get; set; }
        public string Format { get; set; }
    }

    public class XRTableCell : XRLabel { }

    public class XRTableRow : XRControl
    {
        public List<XRTableCell> Cells { get; } = new List<XRTableCell>();
    }

    public class XRTable : XRControl
    {
        public List<XRTableRow> Rows { get; } = new List<XRTableRow>();
    }

    public abstract class Band : XRControl
    {
        public abstract BandKind BandKind { get; }
    }

    public class TopMarginBand : Band { public override BandKind BandKind => BandKind.TopMargin; }
    public class BottomMarginBand : Band { public override BandKind BandKind => BandKind.BottomMargin; }
    public class PageHeaderBand : Band { public override BandKind BandKind => BandKind.PageHeader; }
    public class PageFooterBand : Band { public override BandKind BandKind => BandKind.PageFooter; }
    public class DetailBand : Band { public override BandKind BandKind => BandKind.Detail; }
    public class ReportFooterBand : Band
    {
        public override BandKind BandKind => BandKind.ReportFooter;
        public bool PrintAtBottom { get; set; }
    }

    public class BandCollection : List<Band>
    {
        public Band this[BandKind kind] => this.FirstOrDefault(b => b.BandKind == kind);
    }

    public class XtraReport
    {
        public XtraReport()
        {
            PrintingSystem.AfterBuildPages += printingSystem_AfterBuildPages;
        }

        public BandCollection Bands { get; } = new BandCollection();
        public bool Landscape { get; set; }
        public int PageWidth { get; set; } = 850;
        public int PageHeight { get; set; } = 1100;
        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins();
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystemBase();
        public string Name { get; set; }
        public object DataSource { get; set; }

        protected virtual void printingSystem_AfterBuildPages(object sender, EventArgs e) { }

        // Raises the controls' BeforePrint handlers; no pages are laid out.
        public void CreateDocument()
        {
            foreach (var band in Bands) band.RaiseBeforePrint();
            PrintingSystem.RaiseAfterBuildPages();
        }

        public void LoadLayoutFromXml(Stream stream) => throw new NotSupportedException("Report layouts cannot be loaded in this build.");
        public void ExportToPdf(string path) => throw new NotSupportedException("Report export is not available in this build.");
        public void ExportToXls(string path) => throw new NotSupportedException("Report export is not available in this build.");
        public void Print(string printerName = null) => throw new NotSupportedException("Report printing is not available in this build.");
    }
}

namespace DevExpress.XtraReports.Parameters
{
    internal static class NamespaceAnchor { }
}

namespace DevExpress.XtraPrinting.BarCode
{
    internal static class NamespaceAnchor { }
}
