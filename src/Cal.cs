namespace PeCODPro
{
    /// <summary>
    /// One calibration result as read from the PeCOD calibration log: the reference row (r*), the
    /// blank row (z*), the slope M, the offset C and the LED reading. All values are kept as the
    /// strings the instrument reported (error codes start with '-').
    /// </summary>
    public class Cal
    {
        public string ID;
        public string rDateTime;
        public string rQnet;
        public string rIterm;
        public string M;
        public string zDateTime;
        public string zQnet;
        public string zIterm;
        public string C;
        public string LED;

        public Cal() { }
    }
}
