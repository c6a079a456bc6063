/*
 * Builds a DevExpress document from a panel-based print job, optionally previews it in a dialog,
 * and prints it. The document is created before any preview so the preview control has pages to
 * show. Each document that is printed is first added to the job's advprintDocList. Cancelling the
 * preview prints nothing and adds nothing.
 */
using System.Windows;
using DevExpress.Xpf.Printing;

namespace IxneTor
{
    public class DevPrintHelper
    {
        public DevPrintHelper()
        {

        }

        public void AdvPrinting(PrintWorkerNewForGBPanels pwgbpanel, string defaultPrinter)
        {
            var pdv = new DocumentPreviewControl();

            LandevelPrintingHelper pr = new LandevelPrintingHelper(pwgbpanel);
            pdv.DocumentSource = pr;
            pdv.HorizontalAlignment = HorizontalAlignment.Stretch;
            pdv.VerticalAlignment = VerticalAlignment.Stretch;
            pr.CreateDocument();
            // Only the value 1 shows the preview dialog; any other value prints at once. A null
            // printer name is passed as "".
            if (pwgbpanel._pagePropertiesData.ShowPrintPreview == 1)
            {
                PrintPreviewWindow printPreview = new PrintPreviewWindow(pdv, "Print Preview", "Print", "Cancel");
                printPreview.ShowDialog();
                if (printPreview.OKClicked == true)
                {
                    if (!string.IsNullOrEmpty(defaultPrinter))
                    {
                        pwgbpanel.advprintDocList.Add(pr);
                        pr.Print(defaultPrinter);
                    }
                    else
                    {
                        pwgbpanel.advprintDocList.Add(pr);
                        pr.Print("");
                    }
                }
            }
            else
            {
                pwgbpanel.advprintDocList.Add(pr);
                pr.Print(defaultPrinter ?? "");
            }
        }
    }
}
