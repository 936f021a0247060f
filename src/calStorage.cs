namespace PeCODPro
{
    /// <summary>
    /// The latest calibration and QC check stored per instrument serial number and range
    /// (serialCalStore.xml), also attached to batches as their associated calibration.
    /// </summary>
    public class calStorage
    {
        public string serialNumber;
        public string range;
        public string sensor;
        public string cDateTime;
        public string C;
        public string M;
        public string I;
        public string Q;
        public string LED;
        public string rbDateTime;
        public string COD;
        public string passC;
        public string passCpm;
        public string passM;
        public string passMpm;
        public string passCOD;
        public string passCODpm;
        public string passIterm;

        public calStorage() { }
    }
}
