using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GarroVik.SdCInput
{
    /// <summary>
    /// Wrapper che raccoglie tutte le informazioni necessarie per popolare il messaggio di tipo MTOM utilizzato
    /// per l'upload e il download dei documenti tra chiamante e web service.
    /// </summary>
    [MessageContract]
    public class RemoteFileInfo : IDisposable
    {
        /// <summary>
        /// Nome del file.
        /// Obbligatorio in lettura, parametro facoltativo in scrittura: il server potrà calcolare un nome di default
        /// per il documento caricato o scaricato.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "filename")]
        [MessageHeader(MustUnderstand = true)]
        public string FileName { get; set; }
        /// <summary>
        /// Identificativo univoco del file inteso come id univoco del documento
        /// Obbligatorio in lettura, parametro facoltativo in scrittura: il server potrà calcolare un id di default
        /// per il documento caricato o scaricato.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "fileId")]
        [MessageHeader(MustUnderstand = true)]
        public string FileId { get; set; }
        /// <summary>
        /// Stream del file. Non è obbligatorio in caso di upload oppure di download di un file
        /// già precedentemente versato (conservato) nel sistema.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public Stream FileByteStream;
        /// <summary>
        /// Lunghezza in bytes del file
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "length")]
        [MessageHeader(MustUnderstand = true)]
        public long Length { get; set; }

        #region IDisposable Members

        /// <summary>
        /// Rilascia le risorse occupate dal wrapper
        /// </summary>
        public void Dispose()
        {
            // Dispose can run more than once. The null check plus clearing the field below make a
            // second call do nothing instead of closing an already closed stream.
            if (FileByteStream != null)
            {
                // Closing the stream releases the file or network resource behind the MTOM body.
                // The wrapper owns the stream, so callers should dispose the wrapper and not close
                // the stream separately.
                FileByteStream.Close();
                // Clearing the field stops any later read through this wrapper from touching a
                // closed stream. It also keeps repeated Dispose calls harmless.
                FileByteStream = null;
            }
        }

        #endregion
    }
}
