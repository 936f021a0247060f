using System.Collections.Generic;

namespace PeCODPro
{
    /// <summary>Samples of one replicate group while the sample table is built.</summary>
    public class replicateData
    {
        public int num;
        /// <summary>{sample ID, COD*(D.F.) or error code} per sample.</summary>
        public List<string[]> data;
        public string average;

        public replicateData() { }
    }
}
