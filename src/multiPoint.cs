using System;
using System.Collections.Generic;
using System.Globalization;

namespace PeCODPro
{
    /// <summary>
    /// A user correlation from COD to another quantity, shown as an extra sample-table column
    /// ("Correlation:" + columnName) and in the batch report. Stored in storedCorrelations.xml.
    /// </summary>
    public class multiPoint
    {
        public string columnName;
        /// <summary>true = entered by hand, false = fitted from points (report shows the chart).</summary>
        public bool manual;
        /// <summary>Points {COD, correlated value} as the user typed them.</summary>
        public List<string[]> dataList;
        /// <summary>Equations {slope, intercept, r, lower, upper}; bounds may be "-inf"/"+inf".</summary>
        public List<string[]> equationList;
        /// <summary>Base64 PNG of the correlation chart.</summary>
        public string plotImage;
        public List<string> sampleList = new List<string>();

        public multiPoint() { }

        /// <summary>
        /// Evaluates the correlation at the given COD: slope*COD+intercept of the equation whose
        /// [lower, upper] range holds the COD (a single equation applies everywhere). Returns 0
        /// when no equation applies.
        /// </summary>
        public double GetCorrValue(double cod)
        {
            if (equationList == null) { return 0.0; }

            foreach (string[] eq in equationList)
            {
                double lower = eq[3] == "-inf" ? double.NegativeInfinity : Convert.ToDouble(eq[3], CultureInfo.InvariantCulture);
                double upper = eq[4] == "+inf" ? double.PositiveInfinity : Convert.ToDouble(eq[4], CultureInfo.InvariantCulture);

                if (equationList.Count == 1 || (cod >= lower && cod <= upper))
                {
                    return Convert.ToDouble(eq[0], CultureInfo.InvariantCulture) * cod + Convert.ToDouble(eq[1], CultureInfo.InvariantCulture);
                }
            }
            return 0.0;
        }
    }
}
