/*
 * Collects the warnings found while checking a versamento package. Callers add warnings one at a
 * time or in batches, then read HasWarnings to see whether any were recorded.
 */
using System.Collections.Generic;

namespace GarroVik.Xml.Versamento
{
    public class CheckVersamentoResult
    {
        public CheckVersamentoResult() : base()
        {
            Warnings = new List<WarningPacchettoVersamento>();
        }
        /// <summary>
        /// Stores the given list itself, not a copy, so later Add calls also change the caller's
        /// list. A null list is allowed and is replaced by a new one on the first Add or AddRange.
        /// </summary>
        public CheckVersamentoResult(List<WarningPacchettoVersamento> listWarning) : base()
        {
            this.Warnings = listWarning;
        }
        public bool HasWarnings
        {
            get { return this.Warnings != null && this.Warnings.Count > 0; }
        }
        private List<WarningPacchettoVersamento> warnings;
        public List<WarningPacchettoVersamento> Warnings
        {
            get { return this.warnings; }
            private set { this.warnings = value; }
        }

        public void Add(WarningPacchettoVersamento w)
        {
            if(this.Warnings == null)
            {
                this.warnings = new List<WarningPacchettoVersamento>();
            }
            this.Warnings.Add(w);
        }

        public void AddRange(IEnumerable<WarningPacchettoVersamento> listWarning)
        {
            if (listWarning == null)
                return;
            if (this.Warnings == null)
            {
                warnings = new List<WarningPacchettoVersamento>();
            }
            this.Warnings.AddRange(listWarning);
        }
    }
}
