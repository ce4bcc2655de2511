namespace common
{
	/// <summary>
	/// Line segment from (x, y) to (x2, y2). slope is dy/dx scaled by 1000; a vertical segment has
	/// slope 0 (Rectangle tells it from a horizontal one by its end points).
	/// </summary>
	public class Line : Shape
	{
		public long x2;
		public long y2;
		public long slope;

		public Line(long x, long y, long x2, long y2)
		{
			this.x = x;
			this.y = y;
			this.x2 = x2;
			this.y2 = y2;
			slope = x2 != x ? (y2 - y) * 1000 / (x2 - x) : 0;
		}

		public override long minX { get { return x < x2 ? x : x2; } }
		public override long minY { get { return y < y2 ? y : y2; } }
		public override long width { get { return x < x2 ? x2 - x : x - x2; } }
		public override long height { get { return y < y2 ? y2 - y : y - y2; } }

		/// <summary>
		/// Only a rectangle is tested; any other Shape subtype yields false, as in Rectangle.
		/// </summary>
		public override bool Intersects(Shape other)
		{
			if (other is Rectangle)
			{
				return ((Rectangle)other).Intersects(this);
			}
			return false;
		}
	}
}
