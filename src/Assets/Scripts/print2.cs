/*
 * Writes each horse-game ticket as a small PDF receipt in the printHistory/horse folder and sends
 * it to the printer through the shell Print verb. It also drives a reprint panel that lists the
 * saved receipts. GenerateFile builds the file name from the ticket number, time and bet, and
 * reprint later turns that same name back into display text for the panel slots. A slot click must
 * go through pathSelect before ReprintButton or ViewFile, because both act on the path and slot it
 * stores. After a reprint the file is renamed with a reprinted suffix, which disables its slot the
 * next time the panel is listed.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using iTextSharp.text;
using iTextSharp.text.pdf;
using FileMode = System.IO.FileMode;
using FileStream = System.IO.FileStream;
using Process = System.Diagnostics.Process;
using ProcessStartInfo = System.Diagnostics.ProcessStartInfo;
using ProcessWindowStyle = System.Diagnostics.ProcessWindowStyle;
using System.IO;
using System;
using System.Linq;

public class print2 : MonoBehaviour
{
    /// <summary>
    /// Full path of the last generated receipt; GenerateFile sets it and PrintFiles reads it.
    /// </summary>
    public string path;
    public mainLogicATwo2 wheelrotation;
    public long codeDemo;

    /// <summary>
    /// Path of the slot picked in pathSelect; closePrint clears it, so ViewFile does nothing until
    /// another slot is picked.
    /// </summary>
    public string CurrentDataPath;
    /// <summary>
    /// Panel slots that reprint fills, highest file name first; it needs at least as many entries
    /// as there are PDFs left after pruning, which is eight when the folder is full.
    /// </summary>
    public rePrintTwelve[] reprintObj;

    int noOfAns = 90;
    string threeGap = "     ";
    string fourGap = "    ";
    string fiveGap = " ";
    string fileName;

    /// <summary>
    /// Slot chosen by the last pathSelect call; ReprintButton dereferences it, so a slot must be
    /// selected before that button is used.
    /// </summary>
    rePrintTwelve reprintT;




    void Start()
    {
        
    }

    /// <summary>
    /// Prunes the history folder down to the last eight PDFs by name, then fills the slots with the
    /// remaining files in reverse name order.
    /// </summary>
    public void reprint()
    {

        DirectoryInfo info = new DirectoryInfo(Application.dataPath + "/printHistory/horse/");


        int removeNo = 0;
        int c = 0;

        List<FileInfo> del_Store = new List<FileInfo>();
        // With 11 files, c reaches 8, 9 and 10 on the last three, so removeNo ends at 3 and the
        // first three names in sort order are deleted.
        foreach (var file in info.GetFiles("*.pdf").OrderBy(p => p.Name))
        {

            del_Store.Add(file);

            if (c > 7)
            {

                removeNo++;
            }
            c++;


        }


        if (removeNo > 0)
        {
            for (int i = 0; i < removeNo; i++)
            {

                del_Store[i].Delete();
            }
        }


        List<FileInfo> fi = new List<FileInfo>(8);



        // Reads the folder again so that files deleted above are not listed.
        foreach (var file in info.GetFiles("*.pdf").OrderBy(p => p.Name))
        {
            fi.Add(file);

        }

        removeNo = 0;
        // Walks the list backwards so the highest name lands in slot 0.
        for (int i = fi.Count - 1; i >= 0; i--)
        {
            Debug.Log(i);
            reprintObj[removeNo].dataPath = fi[i].DirectoryName + "/" + fi[i].Name;

            // Reprinted files carry 'reprinted' in their name, so their button is disabled; names
            // containing 'del' are disabled the same way.
            if ((fi[i].Name).Contains("rep") || (fi[i].Name).Contains("del"))
            {
                reprintObj[removeNo].button.interactable=false;
            }
            else
            {
                reprintObj[removeNo].button.interactable = true;
            }
            // Turns the file name back into readable columns: '1234(4_05(50(.pdf' loses '.pdf',
            // the underscore becomes a colon and each '(' becomes a run of spaces, which leaves
            // '1234', '4:05' and '50' spaced apart.
            string st = (fi[i].Name).Substring(0, fi[i].Name.Length - 4).Replace("_", ":").Replace("(", "           ");
            reprintObj[removeNo].textName.text = st;
            removeNo += 1;

        }

    }

    /// <summary>
    /// Forgets the selected path and hides the panel object that the main logic holds.
    /// </summary>
    public void closePrint()
    {
        CurrentDataPath = null;
        wheelrotation.reprintObj.SetActive(false);
    }

    

    public void pathSelect()
    {
         // Takes the slot from whatever UI object the EventSystem has selected, so this only picks
         // the right slot when it is called from that slot's own button click.
         reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;

        fileName = reprintT.textName.text;

    }

    public void ReprintButton()
    {
        // The slot is disabled before the file check, so a missing file still leaves its button
        // greyed out.
        reprintT.button.interactable = false;
        
        if (File.Exists(CurrentDataPath))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        try
        {
            Process printProcess = new Process();

            printProcess.StartInfo.CreateNoWindow = true;
            printProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            // The Print verb needs shell execution; it passes the PDF to the system's default
            // handler for printing.
            printProcess.StartInfo.UseShellExecute = true;
            printProcess.StartInfo.FileName = CurrentDataPath;
            printProcess.StartInfo.Verb = "Print";

            


            printProcess.Start();
            printProcess.EnableRaisingEvents = true;
            // Copying the path into a local variable makes the exit handler rename the file that
            // was printed, even if another slot is selected in the meantime.
            string printedPath = CurrentDataPath;
            printProcess.Exited += new EventHandler((sender, e) =>
            {
                // Cuts off '.pdf' and appends the reprinted suffix, so 'A(1_00(5(.pdf' becomes
                // 'A(1_00(5(     reprinted.pdf', which reprint then shows as disabled.
                string removedPDF = printedPath.Substring(0,printedPath.Length - 4);

                File.Move(printedPath ,removedPDF+"     reprinted.pdf");

            });

        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    /// <summary>
    /// Writes the receipt PDF for the current ticket from the main logic's state, closes it, and
    /// then prints it.
    /// </summary>
    public void GenerateFile()
    {
        // The '(' separators and the underscore in the time are what reprint later decodes for
        // display; FileMode.Create replaces any existing file with the same name.
        path = Application.dataPath + "/printHistory/horse/" + wheelrotation.ticketNumprint + "(" + wheelrotation.dateValue5.ToString("h_mm") + "(" + wheelrotation.betMoneyTarget.ToString() +  "(" + ".pdf";
        using (FileStream stream = new FileStream(path, FileMode.Create, System.IO.FileAccess.Write))
        {

            // A 210 by 800 point page with 1 point margins gives a narrow, receipt-sized sheet.
            Document pdfDoc = new Document(new iTextSharp.text.Rectangle(210, 800), 1f, 1f, 1f, 1f);

            PdfWriter pwriter = PdfWriter.GetInstance(pdfDoc, stream);
            pdfDoc.Open();
            pdfDoc.NewPage();

            iTextSharp.text.Font arialFont = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);

            iTextSharp.text.Paragraph para = new iTextSharp.text.Paragraph(string.Format("                        " + loginID.logedId), arialFont);
            // The draw time comes from the main logic's on-screen label; the date is today at
            // midnight, formatted by the current culture.
            para = new iTextSharp.text.Paragraph(string.Format("Draw Time :" + wheelrotation.nextDrawText.text + " Date: " + System.DateTime.Today), arialFont);

            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("Ticket Number  : " + wheelrotation.ticketNumprint), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            // Two blank paragraphs leave space above the barcode.
            para = new iTextSharp.text.Paragraph(string.Format("                                    "), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("                                    "), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            // serial:: barcode


            PdfContentByte contentByte = pwriter.DirectContent;
            iTextSharp.text.pdf.Barcode128 BardcodeToBeAdded = new Barcode128();
            BardcodeToBeAdded.TextAlignment = Element.ALIGN_LEFT;
            BardcodeToBeAdded.Code = "" + wheelrotation.ticketNumprint;
            BardcodeToBeAdded.StartStopText = false;
            BardcodeToBeAdded.CodeType = Barcode128.EAN13;
            BardcodeToBeAdded.Extended = true;
            // Draws the ticket number as a barcode image with black bars and black text.
            iTextSharp.text.Image barCode = BardcodeToBeAdded.CreateImageWithBarcode(contentByte, BaseColor.Black, BaseColor.Black);


            para = new iTextSharp.text.Paragraph();
            // Wrapping the image in a Chunk with zero offsets places it inline within a
            // left-aligned paragraph.
            para.Add(new Chunk(barCode, 0, 0));
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("DOP    :   " + DateTime.Now), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);
            para = new iTextSharp.text.Paragraph(string.Format("Retailer ID  : " + loginID.logedId + "    Horse Game"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("--------------------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("Name                     Qty"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("--------------------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            iTextSharp.text.Font ans = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);

            // Only entries with a positive Money value get a line, so names with no bet are left
            // off the ticket.
            for (int i = 0; i < wheelrotation.all.Length; i++)
            {
                

                if (wheelrotation.all[i].Money > 0)
                {
                    
                    para = new iTextSharp.text.Paragraph();


                    
                    // Each index has its own spacing so the quantity lines up under the Qty header
                    // for names of different lengths; an index above 9 matches no case and adds an
                    // empty paragraph.
                    switch(i)
                     {
                             case 0:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money, ans));
                            break;
                             case 1:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money, ans));
                            break;
                             case 2:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money, ans));
                            break;
                             case 3:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money, ans));
                            break;
                             case 4:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                 " + wheelrotation.all[i].Money, ans));
                            break;
                        case 5:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                   " + wheelrotation.all[i].Money, ans));
                            break;
                        case 6:
                            para.Add(new Phrase(wheelrotation.all[i].names + "          " + wheelrotation.all[i].Money, ans));
                            break;
                        case 7:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                         " + wheelrotation.all[i].Money, ans));
                            break;
                        case 8:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                      " + wheelrotation.all[i].Money, ans));
                            break;
                        case 9:
                            para.Add(new Phrase(wheelrotation.all[i].names + "                        " + wheelrotation.all[i].Money, ans));
                            break;





                    }

                    para.Alignment = Element.ALIGN_LEFT;
                    pdfDoc.Add(para);
                    Debug.Log("image");

                }

            }

            para = new iTextSharp.text.Paragraph(string.Format("-----------------------------------------------------------"), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("Points  : " + wheelrotation.betMoneyTarget.ToString()), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);


            para = new iTextSharp.text.Paragraph(string.Format("FOR AMUSEMENT PURPOSE ONLY."), arialFont);
            para.Alignment = Element.ALIGN_LEFT;
            pdfDoc.Add(para);

            // The document and writer are closed before the stream is disposed, so the file is
            // complete before PrintFiles opens it.
            pdfDoc.Close();
            pwriter.Close();

        }

        PrintFiles();

    }
    /// <summary>
    /// Sends the last generated receipt to the printer; a null or missing path only logs a message,
    /// and any launch error is caught and logged.
    /// </summary>
    private void PrintFiles()
    {
        Debug.Log(path);
        try
        {
            if (path != null)
            {
                if (File.Exists(path))
                {
                    Debug.Log("file found");
                }
                else
                {
                    Debug.Log("file not found");
                    return;
                }

                ProcessStartInfo printProcessInfo = new ProcessStartInfo()
                {
                    Verb = "Print",
                    CreateNoWindow = true,
                    FileName = path,
                    WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal,
                    UseShellExecute = true

                };

                Process printProcess = new Process();
                printProcess.StartInfo = printProcessInfo;
                printProcess.Start();

            }

        }
        catch (Exception e)
        {
            Debug.Log(e);
        }

    }
    /// <summary>
    /// Opens the selected PDF with the system's default application; it does nothing when no slot
    /// has been picked or after closePrint.
    /// </summary>
    public void ViewFile()
    {
        if (CurrentDataPath != null)
        {
            Application.OpenURL(CurrentDataPath);
        }
    }

}
