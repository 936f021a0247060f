namespace PeCODPro
{
    /// <summary>Usage counters of one sensor; serialNum -1 means "no sensor".</summary>
    public class SensorData
    {
        public int serialNum = -1;
        /// <summary>Start date as "yyyy-M-d".</summary>
        public string startDate;
        public int analysisNum;
        public int calNum;

        public SensorData() { }
    }
}
