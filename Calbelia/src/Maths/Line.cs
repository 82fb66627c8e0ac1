/*
 * Straight lines y = slope * x + intercept in float and double precision, built from a slope and
 * an intercept or from two points, and evaluated in either direction.
 */
namespace Calbelia.Maths
{
	using System;


	public class Line
	{
		public struct Single
		{
			private float m_slope;
			private float m_yIntercept;

			public Single(float slope, float yIntercept)
			{
				this.m_slope = slope;
				this.m_yIntercept = yIntercept;
			}

			public Single(float ax, float ay, float bx, float by)
			{
				// Example: points (1,2) and (3,6) give slope 2 and intercept 0; equal x values
				// divide by zero.
				this.m_slope = (by - ay) / (bx - ax);
				this.m_yIntercept = ay - this.m_slope * ax;
			}

			public float Y(float x)
			{
				return this.m_slope * x + this.m_yIntercept;
			}

			public float X(float y)
			{
				// A zero slope makes this division divide by zero.
				return ( y - this.m_yIntercept ) / this.m_slope;
			}
		}

		public struct Double
		{
			private double m_slope;
			private double m_yIntercept;

			public Double(double slope, double yIntercept)
			{
				this.m_slope = slope;
				this.m_yIntercept = yIntercept;
			}

			public Double(double ax, double ay, double bx, double by)
			{
				this.m_slope = (by - ay) / (bx - ax);
				this.m_yIntercept = ay - this.m_slope * ax;
			}

			public double Y(double x)
			{
				return this.m_slope * x + this.m_yIntercept;
			}

			public double X(double y)
			{
				return ( y - this.m_yIntercept ) / this.m_slope;
			}
		}
	}
}
