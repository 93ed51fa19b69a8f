/*
 * Writes bet tickets as small PDF files into a history folder chosen by the scene number, sends
 * them to print, and manages a reprint list of those files. GenerateFile builds the path and the
 * PDF, then calls PrintFiles on the same path field. reprint trims the folder and fills
 * rePrintTwelve rows, and pathSelect stores the picked row in CurrentDataPath for ReprintButton or
 * ViewFile to use. A reprinted file is renamed with a suffix containing "rep", which reprint uses
 * to disable its button.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using TMPro;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System.Diagnostics;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using Font = iTextSharp.text.Font;
using System.Linq;
using UnityEngine.Networking;
using UnityEngine.UI;

public class printThousand : MonoBehaviour
{
    /// <summary>
    /// Set by GenerateFile and read by PrintFiles; it keeps the path of the last generated ticket.
    /// </summary>
    public string path;
    public apiMain wheelrotation;
    public long codeDemo;
    private int tickNumT;
    private string columns;
    /// <summary>
    /// Full path of the row picked with pathSelect. closePrint clears it, so ReprintButton and
    /// ViewFile find no file until a row is picked again.
    /// </summary>
    public string CurrentDataPath;

    /// <summary>
    /// Rows are filled from the newest name to the oldest, so there must be at least no + 1 of
    /// them, the most files reprint keeps.
    /// </summary>
    public rePrintTwelve[] reprintObj;
    /// <summary>
    /// Highest zero-based index kept in the history folder, so up to no + 1 PDFs survive a call to
    /// reprint.
    /// </summary>
    public int no;
    string fileName;
    public newTabWebgl newtab;
    public RawImage imBar;
    Texture2D tex;
    public void Start()
    {
        tex = new Texture2D(256, 256);
    }

    rePrintTwelve reprintT;
    private string jk;
    private string mainT;
    public GameObject rePrintObj;
    public TextMeshProUGUI tmp;
    public void reprint()
    {
        string direction = "";
        // Scene 3, scene 1 and every other scene each use their own history folder, the same
        // folders GenerateFile writes to.
        if (wheelrotation.TmainLogic.sceneNum == 3)
        {
            direction = UnityEngine.Application.dataPath + "/printHistory/hockey/";
        }
        else if (wheelrotation.TmainLogic.sceneNum == 1)
        {
            direction = UnityEngine.Application.dataPath + "/printHistory/thousand/";
        }
        else
        {
            direction = UnityEngine.Application.dataPath + "/printHistory/future/";
        }
        DirectoryInfo directory1 = new DirectoryInfo(direction);
        int excess = 0;
        int num = 0;

        List<System.IO.FileInfo> pdfFiles1 = new List<System.IO.FileInfo>();
        // Files are sorted by name, and every file past index no counts as excess. For example, no
        // = 7 with 10 files counts indices 8 and 9, so excess is 2.
        foreach (var file in directory1.GetFiles("*.pdf").OrderBy(p => p.Name))
        {
            pdfFiles1.Add(file);
            if (num > no)
            {
                excess++;
            }

            num++;
        }
        
        if (excess > 0)
        {
            // Deletes the first excess files in name order, which leaves the last no + 1 names;
            // with 10 files and no = 7, the first two are removed.
            for (int i = 0; i < excess; i++)
            {
                pdfFiles1[i].Delete();
            }
        }
        
        List<System.IO.FileInfo> pdfFiles = new List<System.IO.FileInfo>(8);
        // Lists the folder again so the deleted files are not shown.
        foreach (var file in directory1.GetFiles("*.pdf").OrderBy(p => p.Name))
        {
            pdfFiles.Add(file);
        }

        int row = 0;
        // Walks from the last name back to the first, so row 0 gets the name that sorts highest.
        for (int i = pdfFiles.Count-1; i >= 0; i--)
        {
            // Names containing '#' come from multi-ticket files in scene 1, whose ticket part is
            // 'first#last'; the '#' is shown as '-'.
            if((pdfFiles[i].Name.Contains("#")))
            {
                int bracketIndex = pdfFiles[i].Name.IndexOf('(');
                string firstNum = pdfFiles[i].Name.Substring(0, bracketIndex);
                string secondNum = pdfFiles[i].Name.Substring(bracketIndex);
                string trimm = "";

                reprintObj[row].dataPath = pdfFiles[i].DirectoryName+"/"+pdfFiles[i].Name;
                trimm = pdfFiles[i].Name.Replace('#', '-');
                // Any name containing 'rep' or 'del', such as one renamed by ReprintButton, gets a
                // disabled button.
                if (trimm.Contains("rep") || trimm.Contains("del"))
                {
                    reprintObj[row].button.interactable = false;
                }
                else
                {
                    reprintObj[row].button.interactable = true;
                }


                // Drops '.pdf', turns '_' back into ':' and turns each '(' into spaces. For
                // example, '101#103(10_30(5(.pdf' shows '101-103', '10:30' and '5' separated by
                // runs of spaces.
                string rep = ((trimm.Substring(0, (trimm.Length) - 4)).Replace("_", ":").Replace("(", "            "));
                reprintObj[row].textName.text = rep;
                
                row++;
            }
            else
            {
                reprintObj[row].dataPath = pdfFiles[i].DirectoryName+"/" +pdfFiles[i].Name;
                if (pdfFiles[i].Name.Contains("rep")||pdfFiles[i].Name.Contains("del"))
                {
                    reprintObj[row].button.interactable = false;
                }
                else
                {
                    reprintObj[row].button.interactable = true;
                }


                // Same label rule with wider gaps: '123(10_30(50(.pdf' shows '123', '10:30' and
                // '50' separated by runs of spaces.
                string rep = ((pdfFiles[i].Name.Substring(0, (pdfFiles[i].Name.Length) - 4)).Replace("_", ":")).Replace("(", "                            ");
                reprintObj[row].textName.text = rep;
                row++;
            }
        }
        rePrintObj.SetActive(true);
        
    }

    /// <summary>
    /// Clearing CurrentDataPath means a later ReprintButton or ViewFile call finds no file until
    /// pathSelect runs again.
    /// </summary>
    public void closePrint()
    {
        CurrentDataPath = null;
        wheelrotation.TmainLogic.reprintObj.SetActive(false);
    }
    /// <summary>
    /// Runs from a row's button click. It reads the UI object selected at that moment, so that
    /// object must carry a rePrintTwelve component.
    /// </summary>
    public void pathSelect()
	{
        reprintT = UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;
    }

    public void ReprintButton()
    {
        
        // Returns without printing when no row is selected or the file has been moved or deleted.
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
            wheelrotation.TmainLogic.deleteButton.interactable = false;
            string printedPath = CurrentDataPath;
            // UseShellExecute must be true for the 'Print' verb, which hands the document to the
            // system's registered handler for PDF files to print.
            ProcessStartInfo info = new ProcessStartInfo()
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Normal,
                UseShellExecute = true,
                FileName = printedPath,
                Verb = "Print"
            };
            Process process = new Process();
            process.StartInfo = info;
            process.Start();
            process.EnableRaisingEvents = true;
            // When the print process exits, the last four characters ('.pdf') are cut and '
            // reprinted.pdf' is appended. The next reprint call then disables this row because the
            // name contains 'rep'.
            process.Exited += new EventHandler((sender, e) =>
            {
                string fileNameOnly = printedPath.Substring(0, printedPath.Length - 4);
                File.Move(printedPath, fileNameOnly + "     reprinted.pdf");
            });
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }



    }

    /// <summary>
    /// Builds one ticket PDF at path and prints it. tickNum and time go into both the file name and
    /// the ticket text, h picks the bet group for a single ticket, and mon is the quantity used in
    /// scene 3. When multipleTickets is set, h and mon are not read, and every saved group is
    /// written instead.
    /// </summary>
    public void GenerateFile(string tickNum, string time, int h, int mon)
    {


        if (wheelrotation.multipleTickets == false)
        {
            Debug.Log("adsssssssssssssssssssss");
            
            string time1 = time;
            // Windows file names do not allow ':', so the time is stored with '_' and reprint
            // turns it back.
            time1 = time.Replace(":", "_");
            // The file name is ticket, time and amount separated by '('. For example, tickNum
            // '123', time '10:30', scene 3, motor inactive and mon 5 give '123(10_30(50(.pdf'.
            if (wheelrotation.TmainLogic.sceneNum == 3)
            {
                if (wheelrotation.TmainLogic.motor.activeInHierarchy == false)
                {
                    path = Application.dataPath + "/printHistory/hockey/" + tickNum + "(" + time1 + "(" + (mon * 10) + "(.pdf";
                }
                else
                {
                    path = Application.dataPath + "/printHistory/hockey/" + tickNum + "(" + time1 + "(" + (mon) + "(.pdf";

                }
            }
            else if (wheelrotation.TmainLogic.sceneNum == 1)
            {
                path = Application.dataPath + "/printHistory/thousand/" + tickNum + "(" + time1 + "(" + wheelrotation.TmainLogic.betDoubleText.text + "(.pdf";

            }
            else
            {

                path = Application.dataPath + "/printHistory/future/" + tickNum + "(" + time1 + "(" + (wheelrotation.TmainLogic.betMoney * 2) + "(.pdf";
            }
            string group = "";

            // Maps h values 0 to 4 onto the letters A to E; any other h leaves the group empty.
            switch (h)
            {
                case 0:
                    group = "A";
                    break;
                case 1:
                    group = "B";
                    break;
                case 2:
                    group = "C";
                    break;
                case 3:
                    group = "D";
                    break;
                case 4:
                    group = "E";
                    break;
            }

                using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                // Narrow 210 by 800 point page with 1 point margins.
                Document doc = new Document(new iTextSharp.text.Rectangle(210, 800), 1, 1, 1, 1);

                PdfWriter pdfWriter = PdfWriter.GetInstance(doc, stream);

                doc.Open();
                doc.NewPage();
                Font headerFont = FontFactory.GetFont("Arial", 8, Font.BOLD, iTextSharp.text.BaseColor.Black);

                Paragraph Header = new Paragraph(string.Format("                        " + loginID.logedId), headerFont);
                Header.Alignment = 0; // left
                // DateTime.Parse reads the draw time, and 'hh:mm' prints it on a 12-hour clock
                // with no AM or PM marker. The date printed is today's date, not the draw's.
                Header = new Paragraph(string.Format("   Draw Time :" + DateTime.Parse(time).ToString("hh:mm") + " Date: " + DateTime.Today.ToShortDateString()), headerFont);
                Header.Alignment = 0; // left
                doc.Add(Header);
                // The ticket number is '15', then the group letter, then tickNum; the barcode
                // below encodes the same string.
                Header = new Paragraph(string.Format("   Ticket Number  : 15" + group + tickNum), headerFont);


                Header.Alignment = 0;
                doc.Add(Header);
                Header = new Paragraph(string.Format("   DOP    :   " + DateTime.Now.ToString()), headerFont);
                Header.Alignment = 0;
                doc.Add(Header);
                if (wheelrotation.TmainLogic.sceneNum == 3)
                {
                    Header = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId + " Group : " + group), headerFont);


                    Header.Alignment = 0;
                    doc.Add(Header);
                }
                else
                {

                    Header = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId + "     Nova Play"), headerFont);


                    Header.Alignment = 0;
                    doc.Add(Header);
                }


                Header = new Paragraph(string.Format("------------------------------------------------"), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);
                Header = new Paragraph(string.Format("   Num   Qty    Num   Qty    Num   Qty"), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);

                Header = new Paragraph(string.Format("                             "), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);
                int cellCount = 0;


                Font dataFont = FontFactory.GetFont("Arial", 9, Font.BOLD, iTextSharp.text.BaseColor.Black);

               Font dataFont1 = FontFactory.GetFont("Verdana", 10, iTextSharp.text.BaseColor.Black);
               // Three cells per row, each holding one bet as its key and amount.
               PdfPTable tableLayout = new PdfPTable(3);
                tableLayout.WidthPercentage = 65;
                
                Debug.Log(wheelrotation.TmainLogic.betvalue[h].Count);
                foreach (KeyValuePair<string, int> entry in wheelrotation.TmainLogic.betvalue[h])
                {
                    cellCount++;
                    columns = entry.Key + "      " + entry.Value;
                    tableLayout.AddCell(new PdfPCell(new Phrase(columns, dataFont1)));
                    
                }

                // iTextSharp does not draw an unfinished table row, so two blank cells are added
                // to complete the last row. For example, 5 bets plus 2 blanks fill two rows, and
                // the leftover blank is not drawn.
                for (int i = 0; i < 2; i++)
                {
                    tableLayout.AddCell(new PdfPCell(new Phrase("   ", dataFont1)));
                }
                Paragraph paragraph = new Paragraph();

                paragraph.IndentationLeft = 7;
                tableLayout.HorizontalAlignment = 0;
                paragraph.Add(tableLayout);
                paragraph.Alignment = 0;
                doc.Add(paragraph);
                // In scene 3, mon is printed as quantity and mon * 10 as points while motor is
                // inactive, or mon alone as points while it is active. Other scenes print betMoney
                // * 2, the same amount the file name uses outside scene 1.
                if (wheelrotation.TmainLogic.sceneNum == 3)
                {
                    if (wheelrotation.TmainLogic.motor.activeInHierarchy == false)
                    {
                        Header = new Paragraph(string.Format(string.Format("   Qty  : " + mon.ToString()) + "          Points  : " + (mon * 10).ToString()), headerFont);
                        Header.Alignment = 0;
                        doc.Add(Header);
                    }
                    else
                    {
                        Header = new Paragraph(string.Format(string.Format("Points  : " + mon.ToString())), headerFont);
                        Header.Alignment = 0;
                        doc.Add(Header);


                    }
                }else
                {
                    Header = new Paragraph(string.Format("   Points  : " + ((wheelrotation.TmainLogic.betMoney) * 2)), headerFont);


                    Header.Alignment = 0;
                    doc.Add(Header);
                }

                Header = new Paragraph(string.Format("                                    "), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);
                Header = new Paragraph(string.Format("                                    "), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);

                PdfContentByte cb = pdfWriter.DirectContent;

                // The barcode image is built from the writer's direct content, so it must be
                // created after the writer exists and before the document is closed.
                Barcode128 bc = new Barcode128();
                bc.TextAlignment = 0;

                bc.Code = "15" + group + tickNum;
                bc.StartStopText = false;
                bc.CodeType = Barcode.EAN13;
                bc.Extended = true;
                iTextSharp.text.Image img = bc.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.Black, iTextSharp.text.BaseColor.Black);


                Header = new Paragraph("       ");

                Header.Add(new iTextSharp.text.Chunk(img, 0, 0));
                
                Header.Alignment = 0;
                doc.Add(Header);

                Header = new Paragraph(string.Format("   FOR AMUSEMENT PURPOSE ONLY."), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);


                // Closing the document flushes the PDF into the stream before the using block
                // disposes it and PrintFiles opens the file.
                doc.Close();
                pdfWriter.Close();

            } 
        }
        else
        {

            string time1 = time;
            time1 = time.Replace(":", "_");

            // No selected draw times counts as one draw, which keeps the division from dividing by
            // zero. With integer division, betMoney 100 over 3 draws logs 33.
            int drawCount = wheelrotation.advancebet.selectedTimes.Count;
            if (drawCount == 0)
            {
                drawCount = 1;
            }
            int perDraw = wheelrotation.TmainLogic.betMoney / drawCount;
            Debug.Log(wheelrotation.TmainLogic.betMoney + "  " + drawCount + "  " + perDraw);


            if (wheelrotation.TmainLogic.sceneNum == 3)
            {
                if (wheelrotation.TmainLogic.motor.activeInHierarchy == false)
                {
                    // Scene 3 adds spaces before the first '(' and takes the amount from betMoney
                    // rather than mon.
                    path = Application.dataPath + "/printHistory/hockey/" + tickNum + "         (" + time1 + "(" + (wheelrotation.TmainLogic.betMoney * 10) + "(.pdf";
                }
                else
                {
                    path = Application.dataPath + "/printHistory/hockey/" + tickNum + "         (" + time1 + "(" + wheelrotation.TmainLogic.betMoney + "(.pdf";
                }
            }
            else if (wheelrotation.TmainLogic.sceneNum == 1)
            {
                // Scene 1 names the file after the first and last entries of ticketNums joined by
                // '#', e.g. '101#103(10_30(...', which reprint shows as '101-103'.
                path = Application.dataPath + "/printHistory/thousand/" + wheelrotation.ticketNums[0] + "#" + wheelrotation.ticketNums[(wheelrotation.ticketNums.Count) - 1] + "(" + time1 + "(" + wheelrotation.TmainLogic.betDoubleText.text + "(.pdf";

            }else
            {
                
                path = Application.dataPath + "/printHistory/future/" + tickNum + "(" + time1 + "(" + (wheelrotation.TmainLogic.betMoney* 2)  + "(.pdf";
            }
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Document doc = new Document(new iTextSharp.text.Rectangle(210, 800), 1, 1, 1, 1);

                PdfWriter pdfWriter = PdfWriter.GetInstance(doc, stream);

                doc.Open();
                doc.NewPage();
                Font headerFont = FontFactory.GetFont("Arial", 8, Font.BOLD, iTextSharp.text.BaseColor.Black);

                Paragraph Header = new Paragraph(string.Format("                        " + loginID.logedId), headerFont);
                Header.Alignment = 0; // left
                Header = new Paragraph(string.Format("   Draw Time :" + DateTime.Parse(time).ToString("hh:mm") + " Date: " + DateTime.Today.ToShortDateString()), headerFont);
                Header.Alignment = 0; // left
                doc.Add(Header);
                Header = new Paragraph(string.Format("   DOP    :   " + DateTime.Now.ToString()), headerFont);
                Header.Alignment = 0;
                doc.Add(Header);
                if (wheelrotation.TmainLogic.sceneNum == 3)
                {
                    Header = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId + "     Bright Arcade"), headerFont);
                    Header.Alignment = 0;
                    doc.Add(Header);
                }
                else
                {

                    Header = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId + "     Nova Play"), headerFont);
                    Header.Alignment = 0;
                    doc.Add(Header);
                }
                // Multi-ticket files use '15@' plus tickNum with no group letter, because one
                // ticket covers several groups.
                Header = new Paragraph(string.Format("   Ticket Number  : 15@" + tickNum), headerFont);
                Header.Alignment = 0;
                doc.Add(Header);

                Header = new Paragraph(string.Format("\n"), headerFont);
                Header.Alignment = 0;
                doc.Add(Header);
                Header = new Paragraph(string.Format("   Num   Qty    Num   Qty    Num   Qty"), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);

                Header = new Paragraph(string.Format("                             "), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);
                int cellCount = 0;


                Font dataFont = FontFactory.GetFont("Arial", 9, Font.BOLD, iTextSharp.text.BaseColor.Black);

                Font dataFont1 = FontFactory.GetFont("Consolas", 9, Font.BOLD, iTextSharp.text.BaseColor.Black);
                int amount = 0;
                // Each group that has bets and is not listed in notSavedInt gets its own table;
                // empty or unsaved groups are skipped.
                for (int k = 0; k < wheelrotation.TmainLogic.betvalue.Length; k++)
                {

                    PdfPTable tableLayout = new PdfPTable(3);

                    tableLayout.WidthPercentage = 65;
                    string group = "";
                    if (wheelrotation.TmainLogic.betvalue[k].Count > 0 && !wheelrotation.notSavedInt.Contains(k))
                    {
                        Debug.Log(k);
                        switch (k)
                        {
                            case 0:
                                group = "A";
                                break;
                            case 1:
                                group = "B";
                                break;
                            case 2:
                                group = "C";
                                break;
                            case 3:
                                group = "D";
                                break;
                            case 4:
                                group = "E";
                                break;
                        }

                        int count = wheelrotation.TmainLogic.betvalue[k].Count;

                        // Pads the table to a full row of three: 1 leftover cell needs 2 blanks, 2
                        // leftover cells need 1, and none needs none. For example, 7 bets get 2
                        // blanks, making 9 cells.
                        if (count % 3 == 1)
                        {
                            count = 2;
                        }
                        else if (count % 3 == 2)
                        {
                            count = 1;
                        }
                        else
                            count = 0;

                       

                        foreach (KeyValuePair<string, int> entry in wheelrotation.TmainLogic.betvalue[k])
                        {
                            cellCount++;
                            // Cells carry the group letter, e.g. 'B-12     3', and amount sums the
                            // values of every printed bet across all groups.
                            columns =group+"-" + entry.Key + "     " + entry.Value;
                            amount += entry.Value;
                            tableLayout.AddCell(new PdfPCell(new Phrase(columns, dataFont1)));

                        }


                        for (int i = 0; i <count; i++)
                        {
                            tableLayout.AddCell(new PdfPCell(new Phrase("   ", dataFont1)));
                        }

                        Paragraph paragraph = new Paragraph();

                        paragraph.IndentationLeft = 7;
                        tableLayout.HorizontalAlignment = 0;
                        paragraph.Add(tableLayout);
                        paragraph.Alignment = 0;
                        doc.Add(paragraph);
                    }

                }

                // amount takes the place of mon here, so the scene 3 totals cover all printed
                // groups.
                if (wheelrotation.TmainLogic.sceneNum == 3)
                {
                    if (wheelrotation.TmainLogic.motor.activeInHierarchy == false)
                    {
                        Header = new Paragraph(string.Format(string.Format("   Qty  : " + amount.ToString()) + "          Points  : " + (amount * 10).ToString()), headerFont);
                        Header.Alignment = 0;
                        doc.Add(Header);
                    }
                    else
                    {
                        Header = new Paragraph(string.Format(string.Format("Points  : " + amount.ToString())), headerFont);


                        Header.Alignment = 0;
                        doc.Add(Header);
                    }

                }
                else
                {
                    Header = new Paragraph(string.Format("   Points  : " + ((wheelrotation.TmainLogic.betMoney) * 2)), headerFont);


                    Header.Alignment = 0;
                    doc.Add(Header);
                }

                Header = new Paragraph(string.Format("                                    "), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);
                Header = new Paragraph(string.Format("                                    "), headerFont);

                Header.Alignment = 0;
                doc.Add(Header);

                PdfContentByte cb = pdfWriter.DirectContent;

                Barcode128 bc = new Barcode128();
                bc.TextAlignment = 0;

                bc.Code = "15@" + tickNum;
                bc.StartStopText = false;
                bc.CodeType = Barcode.EAN13;
                bc.Extended = true;
                iTextSharp.text.Image img = bc.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.Black, iTextSharp.text.BaseColor.Black);


                Header = new Paragraph("       ");

                Header.Add(new iTextSharp.text.Chunk(img, 0, 0));
                Header.Alignment = 0;
                doc.Add(Header);
                Header = new Paragraph(string.Format("------------------------------------------------" ), headerFont);
                Header.Alignment = 0;
                doc.Add(Header);
                Header = new Paragraph(string.Format("   FOR AMUSEMENT PURPOSE ONLY."), headerFont);
                Header.Alignment = 0;
                doc.Add(Header);


                doc.Close();
                pdfWriter.Close();
            }

        }

        // Runs after both branches and prints whatever path was set last.
        PrintFiles();
	}
	private void BtnGenerate_Click()
	{

        

    }

    /// <summary>
    /// Sends the file at path to the shell's 'Print' action. A null path or a missing file only
    /// returns, and start failures are logged rather than thrown.
    /// </summary>
    private void PrintFiles()
    {
        Debug.Log(path);
        if (path == null)
            return;
        if (!File.Exists(path))
        {
            Debug.Log("file not found");
            return;
        }
        try
        {

            ProcessStartInfo info = new ProcessStartInfo()

            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Normal,
                UseShellExecute = true,
                FileName = path,
                Verb = "Print"
            };
            Process process = new Process();
            process.StartInfo = info;
            process.Start();
            process.EnableRaisingEvents = true;
            process.Exited += new EventHandler((sender, e) =>
            {
            });
        }
        catch (Exception ex)
        {
            Debug.Log(ex);
        }



    }

    /// <summary>
    /// Opens the selected file with the system's default handler through Application.OpenURL;
    /// nothing happens until pathSelect has set a path.
    /// </summary>
    public void ViewFile()
    {
        if (!string.IsNullOrEmpty(CurrentDataPath))
        {

            Debug.Log(CurrentDataPath);
            Application.OpenURL(CurrentDataPath);
        }
    }
}
