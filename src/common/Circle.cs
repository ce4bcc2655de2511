namespace common
{
	/// <summary>
	/// Circle given by its centre (x, y) and radius, in integer units.
	/// </summary>
	public class Circle : Shape
	{
		public long radius;

		public Circle(long x, long y, long radius)
		{
			this.x = x;
			this.y = y;
			this.radius = radius;
		}

		public override long minX { get { return x - radius; } }
		public override long minY { get { return y - radius; } }
		public override long width { get { return radius * 2; } }
		public override long height { get { return radius * 2; } }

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
