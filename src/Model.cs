/*
 * Data-contract types that describe how a query result is paged and sorted, plus the list of
 * supported hash algorithm names. PagingCriteria holds the requested page, the page size and an
 * ordered list of SortingCriteria. AddSorting never adds a second entry for a field already
 * listed, GetSkipValue turns the page number into an offset, and HasSorting reports whether any
 * sort order was given.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using log4net;

namespace GarroVik
{
    [DataContract]
    public class SortingCriteria
    {
        [DataMember]
        public string FieldName { get; set; }

        [DataMember]
        public bool Ascending { get; set; }
    }

    public class HashTypes
    {
        public const string SHA256 = "SHA-256";

        public static List<string> GetHashTypes()
        {
            return new List<string>()
            {
                SHA256
            };
        }
    }

    [DataContract]
    public class PagingCriteria
    {
        public PagingCriteria()
        {
            Sorting = new List<SortingCriteria>();
        }

        [DataMember]
        public int PageCurrent { get; set; }

        [DataMember]
        public int PageSize { get; set; }

        [DataMember]
        public string PreviousObjectId { get; set; }

        [DataMember]
        public List<SortingCriteria> Sorting { get; set; }

        public void AddSorting(string fieldName, bool ascending)
        {
            if (string.IsNullOrWhiteSpace(fieldName))
            {
                throw new ConservazioneException("Campo per l'ordinamento NON specificato");
            }

            // Criteria deserialized without a sorting list have none yet: it is created here.
            if (Sorting == null)
            {
                Sorting = new List<SortingCriteria>();
            }

            // Field names compare with case-sensitive ordinal equality, so "Name" and "name"
            // become two separate entries.
            var sortExp = Sorting.FirstOrDefault(x => x.FieldName == fieldName);
            if (sortExp == null)
            {
                Sorting.Add(new SortingCriteria()
                {
                    FieldName = fieldName,
                    Ascending = ascending
                });
            }
            else
            {
                // A repeated field keeps its original place in the list, and only its direction
                // changes.
                sortExp.Ascending = ascending;
            }
        }

        public int GetSkipValue()
        {
            if (PageCurrent <= 0)
            {
                return 0;
            }

            // Pages are 1-based: page 3 with size 20 skips 40 items, and page 0 or a negative page
            // skips none.
            return (PageCurrent - 1) * PageSize;
        }

        public bool HasSorting
        {
            get
            {
                // A null list and an empty list both report no sorting.
                if (Sorting == null)
                {
                    return false;
                }

                if (Sorting.Count == 0)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
