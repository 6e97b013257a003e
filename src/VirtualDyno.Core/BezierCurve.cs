using System;
using ZedGraph;

namespace VirtualDyno.Core
{
    /// <summary>
    /// Smooths a list of points by taking them as the control points of one Bezier curve.
    /// </summary>
    public class BezierCurve
    {
        /// <summary>
        /// Fills output, replacing what it held, with outputPoints points of the curve at evenly
        /// spaced t from 0 to 1, so the first and last points are the first and last control
        /// points. The Bernstein weights are worked out through logarithms, because binomial
        /// coefficients overflow a double past 170 control points.
        /// </summary>
        public void Bezier2D(PointPairList controlPoints, int outputPoints, ref PointPairList output)
        {
            int n = controlPoints.Count - 1;

            // logFactorial[k] = ln(k!)
            double[] logFactorial = new double[n + 1];
            for (int k = 1; k <= n; k++)
            {
                logFactorial[k] = logFactorial[k - 1] + Math.Log(k);
            }

            output.Clear();
            for (int i = 0; i < outputPoints; i++)
            {
                double t = outputPoints > 1 ? (double)i / (outputPoints - 1) : 0;
                double x = 0;
                double y = 0;

                for (int k = 0; k <= n; k++)
                {
                    double weight = Math.Exp(logFactorial[n] - logFactorial[k] - logFactorial[n - k] + LogPower(t, k) + LogPower(1 - t, n - k));
                    x += weight * controlPoints[k].X;
                    y += weight * controlPoints[k].Y;
                }

                output.Add(x, y);
            }
        }

        /// <summary>
        /// ln(value ^ power), with 0 ^ 0 taken as 1.
        /// </summary>
        private static double LogPower(double value, int power)
        {
            return power == 0 ? 0 : power * Math.Log(value);
        }
    }
}
