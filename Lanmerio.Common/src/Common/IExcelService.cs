/*
 * Writes a spreadsheet file from header names and rows of cell text.
 */
using System.Collections.Generic;

namespace Lanmerio.Common.Common
{
    public interface IExcelService
    {
        void CreateExcelDoc(string filepath, List<string> headers, List<List<string>> values);
    }
}
