using System;

namespace common
{
	/// <summary>
	/// Axis-aligned rectangle stored as its minimum corner plus width and height, all in integer
	/// units.
	/// </summary>
	public class Rectangle : Shape
	{
		long myWidth;
		long myHeight;

		public Rectangle(long x, long y, long width, long height)
		{
			this.x = x;
			this.y = y;
			this.myWidth = width;
			this.myHeight = height;
		}

	    public override long minX { get { return x; } }
		public override long minY { get { return y; } }
		public override long width { get { return myWidth;} }
		public override long height { get { return myHeight;} }

	    public bool Intersects( Rectangle other )
		{
			// Strict comparisons, so rectangles that only share an edge do not intersect.
			return x < other.x + other.width && y < other.y + other.height && x + width > other.x && y + height > other.y;
		}

		public bool Intersects( Circle other )
		{
			// Delta between the closest point of the rectangle and the circle's center
			long deltaX = other.x - Math.Max(this.minX, Math.Min(other.x, this.minX + this.width));
			// The closest point is the circle centre clamped into the rectangle; a centre inside
			// gives a zero delta.
			long deltaY = other.y - Math.Max(this.minY, Math.Min(other.y, this.minY + this.height));
			// Squared distances avoid a square root; touching exactly at the radius does not count
			// as intersecting.
			return (deltaX * deltaX + deltaY * deltaY) < (other.radius * other.radius);
		}

		public bool Intersects( Line other )
		{

			long xMax = this.minX + this.width;
			long yMax = this.minY + this.height;

			// clip lines outside left or right
			if((other.x <= this.minX && other.x2 <= this.minX)
			   || (other.x >= xMax && other.x2 >= xMax))
			{
				// Both endpoints on or beyond the same vertical side means the segment cannot
				// cross the rectangle.
				return false;
			}

			// clip horizontal lines outside top and bottom
			if((other.y <= this.minY && other.y2 <= this.minY)
			   || (other.y >= yMax && other.y2 >= yMax))
			{
				return false;
			}

			// calculate y for x = minX and x = xMax to check
			// if line is outside bottom and top of rectangle
			long y = (other.slope * (this.minX - other.x)) / 1000 + other.y;
			if(y > this.minY && y < yMax)
			{
				return true;
			}

			y = (other.slope * (xMax - other.x)) / 1000 + other.y;
			if(y > this.minY && y < yMax)
			{
				return true;
			}

			// calculate x for y = minY and y= yMax to check if
			// line is outside left or right of rectangle
			long ySlope = other.slope;
			if(ySlope != 0)
			{
				long x = ((this.minY - other.y) * 1000) / ySlope + other.x;
				if(x > this.minX && x < xMax)
				{
					return true;
				}
				x = ((yMax - other.y) * 1000) / ySlope + other.x;
				if(x > this.minX && x < xMax)
				{
					return true;
				}
			}
			else
			{
				long x = other.x;
				if(x > this.minX && x < xMax)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Dispatches on the runtime type; any other Shape subtype yields false.
		/// </summary>
		public override bool Intersects( Shape other )
		{
			if(other is Rectangle)
			{
				return Intersects((Rectangle)other);
			}

			if(other is Circle)
			{
				return Intersects((Circle)other);
			}

			if(other is Line)
			{
				return Intersects((Line)other);
			}

			return false;
		}
	}

	public abstract class Shape
	{
		public long x;
		public long y;

		public abstract bool Intersects(Shape other);

		public abstract long minX { get; }
		public abstract long minY { get; }
		public abstract long width { get; }
		public abstract long height { get; }
	}
}
