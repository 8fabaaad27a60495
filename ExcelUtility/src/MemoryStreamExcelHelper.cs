/*
 * Opens an Excel workbook from a stream, writes string values into cells keyed first by worksheet
 * name and then by cell address, and saves the result to a new memory stream under the process
 * identity.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Principal;
using ClosedXML.Excel;

namespace ExcelUtility
{
    public class MemoryStreamExcelHelper
    {
        public static MemoryStream UpdateExcel(Stream stream, Dictionary<string, Dictionary<string, string>> updateDictionary)
        {
            // A zero token reverts to the process account for the workbook work, until Undo below.
            using (WindowsImpersonationContext wic = WindowsIdentity.Impersonate(IntPtr.Zero))
            using (XLWorkbook wb = new XLWorkbook(stream))
            {
                foreach (string i in updateDictionary.Keys)
                {
                    IXLWorksheet curr = wb.Worksheet(i);
                    foreach (string j in updateDictionary[i].Keys)

                        curr.Cell(j).Value = updateDictionary[i][j];
                }
                // The caller owns and must dispose this stream.
                MemoryStream output = new MemoryStream();
                wb.SaveAs(output);

                if (wic != null)
                    wic.Undo();
                return output;
            }
        }
    }
}
