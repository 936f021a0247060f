using System.Collections.Generic;

namespace PeCODPro
{
    /// <summary>
    /// One analysis result (a batch sample or a QC read-back). COD, Qnet and Iterm are the
    /// instrument strings; an error is reported as "-high.low".
    /// </summary>
    public class Sample
    {
        public string ID;
        public string DateTime;
        public string COD;
        public string COR;
        public string Qnet;
        public string Iterm;
        /// <summary>Dilution factor; 0 is treated as 1.</summary>
        public double DF;
        public int REPgroup;
        /// <summary>1-based index into Batch.assCalList.</summary>
        public int assCal;
        /// <summary>User columns: {header, value} pairs.</summary>
        public List<string[]> customData;

        public Sample() { }
    }
}
