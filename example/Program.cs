/*
 * Runs the library end to end on a folder given on the command line: it zips the folder into the
 * temp directory and lists the archive, prints a hash of each file, then signs the first file and
 * verifies the result. The exit code reports the outcome: 1 for bad arguments, 0 for a valid
 * signature, 2 otherwise.
 */
using System;
using System.IO;
using GarroVik;
using GarroVik.Firma;

// A caller's use of the library: zip a folder, hash its files, sign one and verify the signature.
// Signing runs on the stand-in in stubs/, which makes no network call.
class Program
{
    const string UrlFirma = "http://localhost/sws";

    static int Main(string[] args)
    {
        // The folder must hold at least one file, because files[0] is the file that gets signed; a
        // user and a password must also follow it.
        if (args.Length < 3 || string.IsNullOrWhiteSpace(args[0]) || !Directory.Exists(args[0]) || Directory.GetFiles(args[0]).Length == 0)
        {
            Console.Error.WriteLine("Uso: dotnet run --project example -- <cartella con file> <utente> <password>");
            return 1;
        }
        string folder = Path.GetFullPath(args[0]);
        string[] files = Directory.GetFiles(folder);

        var zip = new ZipUtil();
        zip.AddFolder(folder);
        // The archive is named after the folder and written to the temp directory, so running
        // again on the same folder replaces it.
        string pathZip = Path.Combine(Path.GetTempPath(), Path.GetFileName(folder) + ".zip");
        zip.SaveFile(pathZip);
        Console.WriteLine("Archivio: " + pathZip);
        foreach (ZipFileInfo entry in ZipUtil.ListFilesInZipFolder(pathZip, null))
            Console.WriteLine("  " + entry.EntryName + " (" + UtilClient.SizeFileToString(entry.FileLength) + ")");

        Console.WriteLine("Hash SHA-256:");
        foreach (string file in files)
            Console.WriteLine("  " + Path.GetFileName(file) + ": " + UtilClient.ComputeHash(file, HashTypes.SHA256));

        var firma = new FirmaMarcaSWS();
        // The signed copy is also written to the temp directory: the file name with EXT_P7M
        // appended, so the input file is left unchanged.
        string signed = Path.Combine(Path.GetTempPath(), Path.GetFileName(files[0]) + FirmaMarcaSWS.EXT_P7M);
        ResultFirma result = firma.FirmaRemotaFileP7M(files[0], signed, UrlFirma, args[1], args[2]);
        Console.WriteLine("Firma CAdES: " + result.PathFileOutput + " valida: " + result.FirmaValida);

        ResultFirma verifica = firma.VerificaFileFirmato(signed, UrlFirma, args[1], args[2]);
        Console.WriteLine("Verifica firma: " + (verifica.FirmaValida ? "valida" : "NON valida: " + verifica.Messaggio));
        Console.WriteLine("Firmatario: " + firma.GetSNCertificateFromP7M(File.ReadAllBytes(signed)));
        // Only the second check counts here, so a file whose signature did not verify gives 2 even
        // though signing succeeded.
        return verifica.FirmaValida ? 0 : 2;
    }
}
