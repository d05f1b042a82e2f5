/*
 * Writes a one-sheet Excel workbook whose sheet is named Log. The header list fills row 1, each
 * inner list of values fills one following row, and the package is then saved to the given path.
 */
using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;

namespace Lanmerio.Common.Common
{
    public class ExcelService : IExcelService

    {
        public void CreateExcelDoc(string filepath, List<string> headers, List<List<string>> values)
        {
            var file = new FileInfo(filepath);

            using (var package = new ExcelPackage())
            {
                var worksheet = PrepareWorksheet(package, headers);

                // EPPlus cells are 1-based and row 1 holds the headers, so values[i][j] goes to
                // row i + 2, column j + 1. For example, values[0][0] lands in A2. Rows may differ
                // in length.
                for (var i = 0; i < values.Count; i++)
                {
                    for (var j = 0; j < values[i].Count; j++)
                    {
                        worksheet.Cells[i + 2, j + 1].Value = values[i][j];
                    }
                }
                
                package.SaveAs(file);    
            }
        }

        private static ExcelWorksheet PrepareWorksheet(ExcelPackage package, List<string> headers)
        {
            var worksheet = package.Workbook.Worksheets.Add("Log");

            for (var i = 0; i < headers.Count; i++)
            {
                worksheet.Cells[1, i + 1].Value = headers[i];
            }

            return worksheet;
        }
        
    }
}
