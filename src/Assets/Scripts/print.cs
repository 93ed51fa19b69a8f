/*
 * Builds, prints and lists the PDF tickets kept in printHistory/card under Application.dataPath.
 * GenerateFile writes one narrow ticket from the shared mainLogicATwo state: the ticket number,
 * each spot with Money above zero, the total points and a Code 128 barcode. It then sends the file
 * to the system's Print verb. reprint trims the folder to the last ten PDFs in name order and
 * fills the rePrintTwelve rows in reverse. pathSelect records the clicked row's file, which
 * ReprintButton prints again and ViewFile opens.
 */
using System.Collections.Generic;
using UnityEngine;
using iTextSharp.text;
using System.IO;
using iTextSharp.text.pdf;
using System.Diagnostics;
using System;
using TMPro;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class print : MonoBehaviour {
public string path;
        public mainLogicATwo wheelrotation; 
public  long codeDemo;

public string CurrentDataPath;
public rePrintTwelve[] reprintObj;
 private int noOfAns =  90 ;
 private string threeGap =  "     " ;
 private string fourGap =  "    " ;
 private string fiveGap =  " " ;
     String columns;
     String fileName;
     rePrintTwelve reprintT;
     public void reprint(){
  DirectoryInfo dir= new DirectoryInfo(Application.dataPath+"/printHistory/card/");
  int result=0;
  int count=0;

List<FileInfo> files= new List<FileInfo>();

foreach (var file in dir.GetFiles("*.pdf").OrderBy(p => p.Name))
{
     files.Add(file);
     // count passes 9 at the eleventh file, so result ends as the number of files beyond ten. For
     // example, 13 PDFs delete the first 3 in name order.
     if(count>9){
     result++;
     }
     count++;
}
 if(result>0){
 for(int j=0;j<result;j++){
 files[j].Delete();

 }
 } 
     result=0;
  List<FileInfo> files3= new List<FileInfo>(8);

 foreach (var file in dir.GetFiles("*.pdf").OrderBy(p => p.Name))
      {
        files3.Add(file);
      }

  // Walks the list backwards, so the last name in order fills row 0. reprintObj must have at least
  // as many rows as there are files left.
  for(int n=files3.Count-1;n>=0;n--){
    UnityEngine.Debug.Log(n);
    reprintObj[result].dataPath=files3[n].DirectoryName+"/"+files3[n].Name;
    // Rows for files whose names contain "rep" or "del" get a disabled button. ReprintButton
    // renames a printed file so its name contains "reprinted".
    if(files3[n].Name.Contains("rep")||files3[n].Name.Contains("del")){
     reprintObj[result].button.interactable=false;
    }else{
    reprintObj[result].button.interactable=true;
    }
     // Drops the four-character ".pdf" extension, turns underscores back into colons and widens
     // each "(" separator into spaces.
     String shownName=   files3[n].Name.Substring(0,files3[n].Name.Length-4).Replace("_",":").Replace("(",  "                ");
       reprintObj[result].textName.text=shownName;
   result++;


    }
     }
   

       public void closePrint(){
  // Clearing the path makes ViewFile do nothing until pathSelect runs again.
  CurrentDataPath=null;
  wheelrotation.reprintObj.SetActive(false);
  }
  public void pathSelect()
    {
     
        // The clicked button must be the current EventSystem selection and carry rePrintTwelve.
        // ReprintButton relies on reprintT, so pathSelect has to run first.
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
         CurrentDataPath=reprintT.dataPath;
         fileName = reprintT.textName.text;
    }
       public void ReprintButton(){
        
         reprintT.button.interactable=false;

      if (File.Exists(CurrentDataPath))
            {
                UnityEngine.Debug.Log("file found");
            }
            else
            {
                UnityEngine.Debug.Log("file not found");
                return;
            }

     // Printing uses the shell's Print verb for the file, so the system needs an application that
     // can print PDFs. Any exception is only logged.
     try
       {
        wheelrotation.deleteButton.interactable=false;
                  Process process = new Process();
                  process.StartInfo.CreateNoWindow = true;
                  process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                  process.StartInfo.UseShellExecute = true;
                 process.StartInfo.FileName = CurrentDataPath;
                 process.StartInfo.Verb = "Print";
                 process.Start();
                 // EnableRaisingEvents lets Exited fire. The handler cuts ".pdf", adds spaces plus
                 // "reprinted.pdf", and moves the file to that name.
                 process.EnableRaisingEvents = true;
                 // Copied into a local so the Exited handler keeps this path even if
                 // CurrentDataPath changes later.
                 string printedPath = CurrentDataPath;
                 process.Exited += (sender, e) =>
           {  
                string datPath = printedPath.Substring(0, printedPath.Length - 4);
                File.Move(printedPath, datPath+"     reprinted.pdf");
               
           };
            }
        catch (Exception ex)
     {
     UnityEngine.Debug.Log(ex);
             }

       }
     
    public void GenerateFile(string Times)
    {
     // Colons cannot appear in Windows file names, so the time is stored with underscores.
     string fileTime=  Times.Replace(":","_");
     // Example: ticket 123, time 10:30 and points 50 give "123(10_30(50(.pdf". reprint later shows
     // this as 123, 10:30 and 50 separated by spaces.
     path= Application.dataPath+"/printHistory/card/"+wheelrotation.ticketNumprint+"("+fileTime+"("+wheelrotation.betMoneyTarget.ToString()+"(.pdf";
     using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        { iTextSharp.text.Document document = new iTextSharp.text.Document(new Rectangle(210f,800), 1f, 1f, 1f, 1f);
          PdfWriter writer = PdfWriter.GetInstance(document, fs);
          document.Open();
          document.NewPage();
          iTextSharp.text.Font font = FontFactory. GetFont ("Arial", 8, 1, iTextSharp.text.BaseColor.Black);
           Paragraph para2;
          para2 = new Paragraph(string.Format("                        "+loginID.logedId),font);
          para2.Alignment = Element.ALIGN_LEFT;
       
          String drawTimeLabel = "   Draw Time :";
            // Times must parse as a DateTime or Parse throws. Only hour and minute are printed, in
            // 12-hour form.
            DateTime myTime=System.DateTime.Parse(Times);
            String myTrimmedTime=myTime.ToString("hh:mm");
            
            String dateLabel = " Date: ";
            String date= DateTime.Today.Date.ToShortDateString();
         
         para2 = new Paragraph(string.Format(drawTimeLabel+myTrimmedTime+dateLabel +date),font);

          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);

       
          // The fixed "15C" prefix matches the string the barcode encodes below.
          para2 = new Paragraph(string.Format("   Ticket Number  : 15C"+wheelrotation.ticketNumprint),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);

           String dopLabel = "   DOP    :   ";
            
           String purchaseTime = System.DateTime.Now.ToString();
         
         para2 = new Paragraph(string.Format(dopLabel+ purchaseTime),font);

          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
          


         
          para2 = new Paragraph(string.Format("   Retailer ID  : "+loginID.logedId+"    Card Game"
          
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
          para2 = new Paragraph(string.Format("   -------------------------------------------------------"
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);

           para2 = new Paragraph(string.Format("   Card                             Qty"
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
            para2 = new Paragraph(string.Format("   -------------------------------------------------------"
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);

         iTextSharp.text.Font qtyFont= FontFactory. GetFont ("Arial", 20, 1, iTextSharp.text.BaseColor.Black);
           List<buttonHoldATwo3> chipAmounts =new  List<buttonHoldATwo3>();

        iTextSharp.text.Font chipfontsss= FontFactory. GetFont ("Arial", 7, 1, iTextSharp.text.BaseColor.Black);
         para2 = new Paragraph(string.Format("                             "
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);


         // Adds one row per spot whose Money is above zero. The picture is u.jpg, chosen by the
         // spot's index, so Print_sprites must hold a file for each such index.
         for(int u =0;u<wheelrotation.all.Length;u++){
    
      if(wheelrotation.all[u].Money >0){   
        para2 = new Paragraph(string.Format("                             "
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
           para2 = new Paragraph(string.Format("" 
           ),font);
          para2.Alignment = Element.ALIGN_LEFT;
         document.Add(para2);
          iTextSharp.text.Image imageRow0 = iTextSharp.text.Image.GetInstance(Application.dataPath+"/Print_sprites/"+u.ToString()+".jpg");
               imageRow0.ScaleToFit(40f, 40f);
           para2= new Paragraph("   ");
         para2.Add(new Chunk(imageRow0, 0, 0));
       para2.Add(new Phrase("        "+wheelrotation.all[u].Money.ToString(),qtyFont)); 
        para2.Alignment = Element.ALIGN_LEFT;
        document.Add(para2);


        }
 }
          para2 = new Paragraph(string.Format("   -----------------------------------------------------------"
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
        // Qty is points divided by 10; for example, betMoneyTarget 250 prints Qty 25 and Points
        // 250.
        para2 = new Paragraph(string.Format("   Qty  : "+wheelrotation.betMoneyTarget/10.00f+"  Points   : "+wheelrotation.betMoneyTarget.ToString()
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
          
          
         
          para2 = new Paragraph(string.Format("                                    "
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
          para2 = new Paragraph(string.Format("                                    "
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
          PdfContentByte cb = writer.DirectContent;  

            Barcode128  barcode128 = new Barcode128();

            barcode128.TextAlignment = Element.ALIGN_LEFT;
            barcode128.Code ="15C"+wheelrotation.ticketNumprint;
            barcode128.StartStopText = false;
            barcode128.CodeType = iTextSharp.text.pdf.Barcode.CODE128;
            barcode128.Extended = true;
            // Draws both the bars and the human-readable text in black.
            iTextSharp.text.Image img2 = barcode128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.Black, iTextSharp.text.BaseColor.Black);
         
        para2 = new Paragraph(("       "));
        para2.Add(new Chunk(img2, 0, 0));
        para2.Alignment = Element.ALIGN_LEFT;
        document.Add(para2);

        para2 = new Paragraph(string.Format("   FOR AMUSEMENT PURPOSE ONLY."
          ),font);
          para2.Alignment = Element.ALIGN_LEFT;
          document.Add(para2);
          // The document is closed inside the using block, so the PDF is complete before
          // PrintFiles opens it.
          document.Close();
          writer.Close();
        }
        // PrintFiles prints the file at the path field set above.
        PrintFiles();
    }
    private void PrintFiles()
    {
     
        UnityEngine.Debug.Log(path);
        // path stays null until GenerateFile has run once.
        if (path == null)
        {
        
            return;
        
        }
            if (File.Exists(path))
            {
                UnityEngine.Debug.Log("file found");
            }
            else
            {
                UnityEngine.Debug.Log("file not found");
                return;
            }

     try
       {
        
                  Process process = new Process();
                  process.StartInfo.CreateNoWindow = true;
                  process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                  process.StartInfo.UseShellExecute = true;
                 process.StartInfo.FileName = path;
                 process.StartInfo.Verb = "Print";
                 process.Start();
                 
            }
        catch (Exception ex)
     {
     UnityEngine.Debug.Log(ex);
             }
    }
           public void ViewFile()
    {
    if (CurrentDataPath != null)
        {
            // Hands the local file path to the system's default viewer.
            Application.OpenURL(CurrentDataPath); 
         }
    }
}
