using System;
using System.Text;

namespace GarroVik
{
    /// <summary>
    /// Conversione di testo in formato esadecimale
    /// </summary>
    public static class HexEncoding
    {
        /// <summary>
        /// Ritorna i byte del testo (Encoding.Latin1) in esadecimale maiuscolo, 2 cifre per byte
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetHexToString(string text)
        {
            return Convert.ToHexString(Encoding.Latin1.GetBytes(text));
        }
    }
}
