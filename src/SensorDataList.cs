using System.Collections.Generic;

namespace PeCODPro
{
    /// <summary>Root of sensorDataStore.xml: all known sensors and the one in use.</summary>
    public class SensorDataList
    {
        public List<SensorData> sensorList;
        public SensorData currentSensor;

        public SensorDataList() { }
    }
}
