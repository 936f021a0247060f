/*
 * Checks the data classes and settings through the program's own XML serializer and settings
 * store. Batches and calibrations are written, read back and written again, so a field the
 * serializer drops or changes shows as a difference between the two files. A two-piece correlation
 * is evaluated on each side of its break and outside its bounds, and settings are saved, changed
 * in memory and reloaded.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace PeCODPro.Tests
{
    // The data model and settings, saved and loaded the way the program does it.
    public class DataTests : AppTest
    {
        /// <summary>
        /// Each equation row holds slope, offset, a third field, then lower and upper bounds given
        /// as text, with "-inf" and "+inf" for open ends.
        /// </summary>
        static multiPoint Correlation()
        {
            return new multiPoint
            {
                columnName = "TOC",
                dataList = new List<string[]> { new[] { "10", "4" }, new[] { "100", "40" } },
                // Two pieces: 0.5*COD below 50, 0.4*COD+5 from 50 up.
                equationList = new List<string[]> { new[] { "0.5", "0", "1", "-inf", "50" }, new[] { "0.4", "5", "1", "50", "+inf" } },
                plotImage = "iVBORw0KGgo=",
            };
        }

        /// <summary>Saves with the program's serializer, loads back, saves again: both files must match
        /// (XmlSerializer reads a missing list back as an empty one, so the items give none as null).</summary>
        T RoundTrip<T>(mainWindow window, T item, string name)
        {
            window.SerializeObject(item, name + "1.xml");
            T loaded = window.DeSerializeObject<T>(name + "1.xml");
            window.SerializeObject(loaded, name + "2.xml");
            // Comparing the two files catches values that load differently from how they were
            // written, which a check against the object alone would miss.
            Assert.Equal(File.ReadAllText(name + "1.xml"), File.ReadAllText(name + "2.xml"));
            return loaded;
        }

        [Fact]
        public void BatchAndCalibrationSurviveSaveAndLoad()
        {
            using (var window = new mainWindow())
            {
                var batch = new Batch
                {
                    BatchID = "B1", Operator = "Ann", Notes = "river", TableFormat = "Date/Time;COD;UserDef:pH",
                    sampleList = new List<Sample>
                    {
                        new Sample { ID = "S1", DateTime = "2026/12/14 10:00:00", COD = "98.5", Qnet = "1.02", Iterm = "44.1", DF = 2.5, REPgroup = 1, assCal = 1,
                            customData = new List<string[]> { new[] { "pH", "7.1" } } },
                        new Sample { ID = "S2", COD = "-2.3", DF = 1, REPgroup = 1, assCal = 1, customData = new List<string[]>() },
                    },
                    assCalList = new List<calStorage> { new calStorage { serialNumber = "912050123", range = "GREEN", M = "1.02", C = "0.05", COD = "150.3", passIterm = "20" } },
                    correlations = new List<multiPoint> { Correlation() },
                };
                Batch b = RoundTrip(window, batch, "batch");
                // The checks cover a fractional double, a value nested in a list of string arrays,
                // and the "+inf" bound kept as text.
                Assert.Equal(2.5, b.sampleList[0].DF);
                Assert.Equal("7.1", b.sampleList[0].customData[0][1]);
                Assert.Equal("GREEN", b.assCalList[0].range);
                Assert.Equal("+inf", b.correlations[0].equationList[1][4]);

                var cal = new Calibration
                {
                    calID = "Cal_1", Num = 2, serial = "MT-1E2-0123", sensor = "7", range = "BLUE", passC = "0", passCpm = "0.2", passM = "0.8", passMpm = "1.2", passI = "20", passCOD = "45", passCODpm = "55",
                    calibrationsList = new List<Cal> { new Cal { ID = "1", rDateTime = "2026/12/14 09:00:00", M = "1.01", C = "0.04", LED = "1495" } },
                    readbacksList = new List<Sample> { new Sample { ID = "QC 1", COD = "50.2", customData = new List<string[]>() } },
                    CustomData = new List<string[]> { new[] { "note", "ok", "" } },
                };
                Calibration c = RoundTrip(window, cal, "cal");
                Assert.Equal(2, c.Num);
                Assert.Equal("1495", c.calibrationsList[0].LED);
                Assert.Equal("50.2", c.readbacksList[0].COD);
            }
        }

        [Fact]
        public void CorrelationPicksTheEquationWhoseBoundsHoldTheCod()
        {
            multiPoint m = Correlation();
            // 0.5 × 20 = 10, from the first piece.
            Assert.Equal(10.0, m.GetCorrValue(20), 6);      // below 50: first piece
            // 0.4 × 100 + 5 = 45, from the second piece.
            Assert.Equal(45.0, m.GetCorrValue(100), 6);     // above 50: second piece
            // 0.5 × -10 = -5, since "-inf" leaves the first piece open below.
            Assert.Equal(-5.0, m.GetCorrValue(-10), 6);     // below every number: the "-inf" piece
            m.equationList[0][3] = "0";                     // bounded now: nothing holds -10
            // With the lower bound at 0, -10 falls in no piece and the result is 0.
            Assert.Equal(0.0, m.GetCorrValue(-10), 6);
        }

        [Fact]
        public void SettingsSurviveSaveAndReload()
        {
            var s = Properties.Settings.Default;
            s.set_Operator = "Ann";
            s.set_mailPort = 2525;
            s.set_autoSaveCal = false;
            s.Save();
            s.set_Operator = "changed";
            // Reload discards the in-memory change and reads the saved values back.
            s.Reload();
            Assert.Equal("Ann", s.set_Operator);
            Assert.Equal(2525, s.set_mailPort);
            Assert.False(s.set_autoSaveCal);
            // values never changed are written too, and read back as their defaults
            Assert.Equal("03:00,03:00,04:20,09:00,11:00", s.set_timeEstAnalysis);
        }
    }
}
