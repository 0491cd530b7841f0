/*
 * Replaces occurrences of dictionary keys in a string with their mapped values, scanning left to
 * right and taking the longest key that matches at each position. SubstituteIdentifiers checks the
 * key set with CheckIdentifiers, asks MatchIdentifier for a match at each index, and splices the
 * value in with SubstituteIdentifierValue. Inserted text is skipped, so values are never
 * rescanned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarroVik
{
    public class SubstituteIdentifier
    {
        public class SubstituteResult
        {
            public string SubstitutedValue { get; internal set; }
            /// <summary>
            /// Filled only when TrackSubstitutionPerformed is true; each StartPos indexes the
            /// string as already rewritten by earlier substitutions, not the original source.
            /// </summary>
            public List<SubstituteDefinition> SubstitutionPerformed { get; internal set; }
            public SubstituteResult()
            {
                this.SubstitutionPerformed = new List<SubstituteDefinition>();
            }
        }

        public class SubstituteDefinition
        {
            public int StartPos { get; set; }
            public string Identif { get; set; }
            public int IdentifLength { get { if (!string.IsNullOrEmpty(Identif)) return Identif.Length; else return 0; } }
            /// <summary>
            /// A definition without an identifier counts as not found, which is how MatchIdentifier
            /// reports no match.
            /// </summary>
            public bool Found { get { return (this.IdentifLength > 0); } }
            public string Value { get; set; }
        }
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(SubstituteIdentifier));

        public bool CaseSensitive { get; set; }
        public Dictionary<string, string> SubstituteValues { get; set; }
        public bool TrackSubstitutionPerformed { get; set; }
        /// <summary>
        /// SubstituteValues stays null here, so SubstituteIdentifiers returns the source unchanged
        /// until a dictionary is assigned.
        /// </summary>
        public SubstituteIdentifier()
        {
            this.CaseSensitive = true;
            this.TrackSubstitutionPerformed = false;
        }
        public SubstituteIdentifier(Dictionary<string, string> substituteValues, bool caseSensitive) : this()
        {
            this.SubstituteValues = substituteValues;
            this.CaseSensitive = caseSensitive;
        }
        public SubstituteResult SubstituteIdentifiers(string source)
        {
            SubstituteResult result = new SubstituteResult() { SubstitutedValue = source };

            if (String.IsNullOrEmpty(source))
                return result;


            if (SubstituteValues == null)
                // niente da sostituire
                return result;

            if (SubstituteValues.Count == 0)
                // niente da sostituire
                return result;


            // Fails when, without case sensitivity, two keys differ only by case, such as "Name"
            // and "NAME".
            if (!CheckIdentifiers())
                // correggere l'elenco degli identificativi da sostituire !!!
                throw new Exception(@"Verificare identificatori sostituzione");


            int lengthDiffs = 0;
            for (int i = 0; i < source.Length; i++)
            {
                SubstituteDefinition def = MatchIdentifier(source, i, lengthDiffs);
                if (def != null)
                {
                    source = SubstituteIdentifierValue(source, def.Value, i, def.IdentifLength);
                    // Resumes scanning right after the inserted value: with "$a" mapped to "xyz",
                    // "$a$a" becomes "xyz$a", i becomes 2, the increment moves to 3, and the
                    // result is "xyzxyz". An empty value gives start - 1, so the text that slid
                    // into that position is examined next.
                    i = def.StartPos + def.Value.Length - 1;
                    if (TrackSubstitutionPerformed)
                        result.SubstitutionPerformed.Add(def);

                    lengthDiffs += def.Value.Length;
                }
            }

            result.SubstitutedValue = source;

            return result;
        }
        public static string SubstituteIdentifierValue(string source, string value, int index, int length)
        {
            // For "Hi $n!", index 3, length 2 and value "Bob", this gives "Hi Bob!".
            return source.Remove(index, length).Insert(index, value);
        }
        private bool CheckIdentifiers()
        {
            // verifyy case sensitivity
            int distinctCount;
            if (this.CaseSensitive)
                distinctCount = SubstituteValues.Keys.Distinct().Count();
            else
                distinctCount = SubstituteValues.Keys.Select(d => d.ToLower()).Distinct().Count();
            // Fewer distinct keys than entries means two keys collided after lowercasing.
            return (distinctCount == SubstituteValues.Count);
        }

        private SubstituteDefinition MatchIdentifier(string source, int start, int substPos)
        {
            SubstituteDefinition maxDef = new SubstituteDefinition();
            // Keys are tried longest first, and a candidate replaces the best one only when
            // strictly longer, so the longest match wins.
            foreach (string id in SubstituteValues.Keys.OrderByDescending(d => d.Length))
            {
                SubstituteDefinition def = null;

                if (start + id.Length <= source.Length)
                {
                    string curValue = source.Substring(start, id.Length);
                    if ((CaseSensitive && curValue == id) ||
                        (!CaseSensitive && curValue.ToLower() == id.ToLower()))
                    {
                        // A null mapped value becomes empty, so the identifier is just deleted.
                        def = new SubstituteDefinition()
                        {
                            Identif = id,
                            StartPos = start,
                            Value = SubstituteValues[id] ?? string.Empty,
                        };
                    }
                }

                if (def != null)
                {
                    if (def.IdentifLength > maxDef.IdentifLength)
                        // questo è un risultato più specifico del precedente ...
                        maxDef = def;
                }
            }

            return (maxDef.Found ? maxDef : null);
        }

    }
}
