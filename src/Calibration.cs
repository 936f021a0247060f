using System.Collections.Generic;

namespace PeCODPro
{
    /// <summary>
    /// A QC regime run (saved as a .cal file): its calibrations, its QC read-backs, the passing
    /// criteria copied at start (invariant-culture strings) and the table layout and user columns.
    /// </summary>
    public class Calibration
    {
        public string calID;
        public int Num;
        public List<Cal> calibrationsList;
        public List<Sample> readbacksList;
        public string serial;
        public string sensor;
        public string range;
        public string passC;
        public string passCpm;
        public string passM;
        public string passMpm;
        public string passI;
        public string passCOD;
        public string passCODpm;
        /// <summary>Column layout of dgv_CR used for this calibration.</summary>
        public string TableFormat;
        /// <summary>User columns: [0] = header, [r] = value of grid row r-1.</summary>
        public List<string[]> CustomData;

        public Calibration() { }
    }
}
