/*
 * Carries a document's content bytes together with its length, MIME type and file name as a data
 * contract; Id travels with the object in memory but IgnoreDataMember keeps it out of
 * serialization.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace GarroVik.CMIS.Produce
{
	[DataContract(Namespace = "http://docs.oasis-open.org/ns/cmis/core/200908/")]
    public class ContentStream
    {
        /// <summary>
        /// A null array is still written, as a nil element, because EmitDefaultValue is left at its
        /// default.
        /// </summary>
        [DataMember(Name = "stream")]
		public byte[] Stream
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)] 
			set;
        }

        [IgnoreDataMember]
        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
		/// <summary>
		/// Nullable, so an unknown length can stay null instead of 0; it is not computed from
		/// Stream.
		/// </summary>
		[DataMember(Name="length")]
		[MessageHeader(MustUnderstand = true)]
        public uint? Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

		[MessageHeader(MustUnderstand = true)]
		[DataMember(Name = "mimeType")] 
        public string MimeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

		[MessageHeader(MustUnderstand = true)]
		[DataMember(Name = "filename")] 
        public string Filename
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
