using System.Collections.Generic;

namespace PeCODPro
{
    /// <summary>
    /// A sample batch (saved as a .batch file). Sample.assCal is a 1-based index into assCalList.
    /// </summary>
    public class Batch
    {
        public string BatchID;
        public string Operator;
        public string Notes;
        public List<Sample> sampleList;
        public List<calStorage> assCalList;
        public List<multiPoint> correlations;
        /// <summary>Column layout of dgv_samples used for this batch.</summary>
        public string TableFormat;

        public Batch() { }
    }
}
