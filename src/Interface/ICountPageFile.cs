/*
 * Contract for counting a file's pages, read from a path or given as bytes.
 */
using System.Collections.Generic;

namespace GarroVik.Interface
{
    public interface ICountPageFile
    {
        int? GetCountPage(string pathFile, List<string> reservedExt);

        int? GetCountPage(string fileName, byte[] content, List<string> reservedExt);
    }
}
