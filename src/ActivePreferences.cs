namespace PeCODPro
{
    /// <summary>
    /// Fixed working values used when talking to the PeCOD.
    /// </summary>
    public static class ActivePreferences
    {
        /// <summary>
        /// Reagent-pack parameter values sent by the Settings tab (button11_Click_2), as the
        /// parameter strings the controller stores. Rows: 0 ADV.BLUE, 1 BLUE, 2 GREEN, 3 YELLOW,
        /// 4 RED. Columns: 0 dilution ratio (param 63), 1 reference COD in mg/L (62),
        /// 2 over-range multiplier (39), 3 pre-burn time PRECISE (23), 4 pre-burn time RAPID (23),
        /// 5 min. burn time (36), 6 burn time (24), 7 burn-in time PRECISE (22), 8 burn-in time
        /// RAPID (22); times in seconds. Burn-in + pre-burn + burn (PRECISE) matches the default
        /// analysis time estimate of each range.
        /// </summary>
        public static string[,] multiPackArray = new string[5, 9]
        {
            { "1", "10",   "2", "30", "20", "60",  "120", "30", "20" }, // ADV.BLUE
            { "1", "50",   "2", "30", "20", "60",  "120", "30", "20" }, // BLUE
            { "1", "150",  "2", "40", "30", "90",  "180", "40", "30" }, // GREEN
            { "2", "500",  "2", "60", "40", "180", "420", "60", "40" }, // YELLOW
            { "5", "1500", "2", "60", "40", "240", "540", "60", "40" }  // RED
        };

        /// <summary>Seconds to wait for the reply when clearing a PeCOD log.</summary>
        public static int pecod_timeout_getLog = 10;
    }
}
