/*
 * Stores a 2D position as two longs in fixed point, scaled by
 * GameConfigConstants.PositionAccuracy, so 1.5 is held as 1500. Floats enter through the Vector2
 * constructor or ScaleUpToLong and leave through GetVector, GetVector3 or ScaleDownToFloat, and
 * everything in between is integer maths. The operators and most helpers return new instances, but
 * Normalize changes x and y in place. It also implements the protobuf message interfaces by hand,
 * with x as field 1 and y as field 2.
 */
using UnityEngine;
using System;

namespace snake.gameconfig
{
    public class LongPosition : Google.Protobuf.IMessage<LongPosition>, Google.Protobuf.IMessage, System.IEquatable<LongPosition>, Google.Protobuf.IDeepCloneable<LongPosition>
    {
        /// <summary>
        /// Raw fixed-point coordinates, and `new long()` is just 0. Both are public and writable,
        /// so when a shared instance is changed, whether by one holder or by Normalize, every
        /// holder sees the change.
        /// </summary>
        public long x = new long();
        public long y = new long();

        public LongPosition(long x, long y)
        {
            this.x = x;
            this.y = y;
        }

        public LongPosition() { }

        public LongPosition(LongPosition other) : this()
        {
            x = other.x;
            y = other.y;
        }

        /// <summary>
        /// Floors each scaled component, so (1.0625, -1.0625) becomes (1062, -1063): flooring
        /// rounds negative values down.
        /// </summary>
        public LongPosition(Vector2 p)
        {
            x = ScaleUpToLong(p.x);
            y = ScaleUpToLong(p.y);
        }

        /// <summary>
        /// Up, Down, Left and Right are one whole unit long (PositionAccuracy raw steps), while the
        /// *Unit helpers below are a single raw step of 1.
        /// </summary>
        public static LongPosition Up()
        {
            return new LongPosition(0, GameConfigConstants.PositionAccuracy);
        }

        public static LongPosition Down()
        {
            return new LongPosition(0, -GameConfigConstants.PositionAccuracy);
        }

        public static LongPosition Left()
        {
            return new LongPosition(-GameConfigConstants.PositionAccuracy, 0);
        }

        public static LongPosition Right()
        {
            return new LongPosition(GameConfigConstants.PositionAccuracy, 0);
        }

        public static LongPosition UpUnit()
        {
            return new LongPosition(0, 1);
        }

        public static LongPosition DownUnit()
        {
            return new LongPosition(0, -1);
        }

        public static LongPosition LeftUnit()
        {
            return new LongPosition(-1, 0);
        }

        public static LongPosition RightUnit()
        {
            return new LongPosition(1, 0);
        }

        public static LongPosition Zero()
        {
            return new LongPosition(0, 0);
        }

        public static long ScaleUpToLong(float value)
        {
            return (long)Math.Floor(value * GameConfigConstants.PositionAccuracy);
        }

        /// <summary>
        /// Large values lose precision once they exceed float's 24-bit mantissa; 1500 returns 1.5.
        /// </summary>
        public static float ScaleDownToFloat(long value)
        {
            return value / (float)GameConfigConstants.PositionAccuracy;
        }

        /// <summary>
        /// Uses the raw values, not scaled down: (1500, -250) gives "1500,-250".
        /// </summary>
        public string GetString()
        {
            return string.Format("{0},{1}", x, y);
        }

        public static LongPosition operator +(LongPosition left, LongPosition right)
        {
            return new LongPosition(left.x + right.x, left.y + right.y);
        }

        public static LongPosition operator -(LongPosition left, LongPosition right)
        {
            return new LongPosition(left.x - right.x, left.y - right.y);
        }

        public static LongPosition operator *(LongPosition left, long multiplier)
        {
            return new LongPosition(left.x * multiplier, left.y * multiplier);
        }

        /// <summary>
        /// Integer division truncates toward zero, so (1500, -1500) / 1000 is (1, -1), and a
        /// divisor of 0 throws DivideByZeroException.
        /// </summary>
        public static LongPosition operator /(LongPosition left, long multiplier)
        {
            return new LongPosition(left.x / multiplier, left.y / multiplier);
        }

        /// <summary>
        /// t is in PositionAccuracy scale: 0 gives A and 1000 gives B. From (0,0) to (2000,1000)
        /// with t = 500, the difference times t is (1000000, 500000), which divided by 1000 is
        /// (1000, 500), then added to A.
        /// </summary>
        public static LongPosition Lerp(LongPosition positionA, LongPosition positionB, long t)
        {
            LongPosition direction = (positionB - positionA) * t;
            LongPosition result = positionA + (direction / GameConfigConstants.PositionAccuracy);

            return result;
        }

        //This mathod is our custom implementation of a square root. It is 2-3 times quicker than Mathf.Sqrt and 1-2 times quicker than MathF.Sqrt.
        //Desktop and android are able to run this faster, however we don't use it as ios is the slower and the slowest factor which is what matters here. https://stackoverflow.com/questions/6950754/do-floating-point-calculations-give-different-mathematical-results-across-platfor
        public static long Sqrt(long value, int NumberOfIterations)
        {
            if (value < 0)
            {
                throw new System.ArithmeticException("Input Error");
            }
            else if (value == 0)
            {
                return 0;
            }

            //Newtons square root guess https://math.stackexchange.com/questions/612006/is-1-initial-guess-good-enough-in-superquadratic-square-root-algorithm
            long result = value + 1 >> 1;
            for (int i = 0; i < NumberOfIterations; i++)
            {
                result = (result + (value / result)) >> 1;
            }

            if (result < 0)
            {
                throw new System.ArithmeticException("Overflow");
            }
            return result;
        }

        /// <summary>
        /// Larger inputs get more steps, because the first guess is about half the input and starts
        /// farther from the root. For example, 1,000,000 falls in the 4,096,000 band and gets 12
        /// steps.
        /// </summary>
        public static long Sqrt(long value)
        {
            byte estimations;
            if (value <= 409600)
                estimations = 10;
            else if (value <= 4096000)
                estimations = 12;
            else if (value <= 40960000)
                estimations = 16;
            else if (value <= 409600000)
                estimations = 32;
            else
                estimations = 64;
            return Sqrt(value, estimations);
        }

        public long MagnitudeExact()
        {
            // (3000, 4000) gives 25,000,000, which takes 16 steps and returns exactly 5000.
            return Sqrt((x * x) + (y * y));
        }

        /// <summary>
        /// Integer approximation of the length, built from the larger and smaller absolute
        /// components with no square root; &gt;&gt; 10 divides by 1024 and + 512 rounds the result.
        /// </summary>
        public long Magnitude()
        {
            long min, max, mag;
            long xAbs = x;
            long yAbs = y;
            if (xAbs < 0) xAbs = -xAbs;
            if (yAbs < 0) yAbs = -yAbs;

            if (xAbs < yAbs) { min = xAbs; max = yAbs; }
            else { min = yAbs; max = xAbs; }

            // For (3000, 4000): 4000*1007 + 3000*441 = 5,351,000; the correction subtracts 160,000
            // because 4000 < 48,000; then (5,191,000 + 512) >> 10 = 5069, against an exact 5000.
            // For (1000, 0) the correction is skipped and the result is 983.
            mag = max * 1007 + min * 441;
            if (max < (min << 4)) mag -= max * 40;

            return (mag + 512) >> 10;
        }

        public long MagnitudeSq()
        {
            return (x * x) + (y * y);
        }

        /// <summary>
        /// (1000, 0) becomes (0, 1000); RotateRight below turns it into (0, -1000).
        /// </summary>
        public LongPosition RotateLeft()
        {
            return new LongPosition(-y, x);
        }

        public LongPosition RotateRight()
        {
            return new LongPosition(y, -x);
        }

        /// <summary>
        /// Scales this instance in place and returns it. Because it uses the approximate Magnitude,
        /// the length comes out near PositionAccuracy but not exactly: (1000, 0) has magnitude 983
        /// and becomes (1017, 0). A zero vector is returned unchanged.
        /// </summary>
        public LongPosition Normalize()
        {
            long mag = Magnitude();
            if (mag > 0)
            {
                x = x * GameConfigConstants.PositionAccuracy / mag;
                y = y * GameConfigConstants.PositionAccuracy / mag;
            }

            return this;
        }

        /// <summary>
        /// The result is in PositionAccuracy squared: two (1000, 0) vectors give 1,000,000.
        /// </summary>
        public static long Dot(LongPosition a, LongPosition b)
        {
            return a.x * b.x + a.y * b.y;
        }

        public static long Distance(LongPosition a, LongPosition b)
        {
            return (a - b).Magnitude();
        }

        /// <summary>
        /// sin and cos come from the DegreeUtils instance. After multiplying, they are divided back
        /// out by PositionAccuracy, truncating toward zero.
        /// </summary>
        public LongPosition Rotate(int degrees)
        {
            common.DegreeUtils degreeUtils = common.DegreeUtils.GetInstance();
            long sin = degreeUtils.Sin(degrees);
            long cos = degreeUtils.Cos(degrees);

            long tx = (cos * x - sin * y) / GameConfigConstants.PositionAccuracy;
            long ty = (sin * x + cos * y) / GameConfigConstants.PositionAccuracy;

            return new LongPosition(tx, ty);
        }

        /// <summary>
        /// sin and cos must be in PositionAccuracy scale: sin 1000 and cos 0 turn (1000, 0) into
        /// (0, 1000).
        /// </summary>
        public LongPosition Rotate(long sin, long cos)
        {
            long tx = (cos * x - sin * y) / GameConfigConstants.PositionAccuracy;
            long ty = (sin * x + cos * y) / GameConfigConstants.PositionAccuracy;
            
            return new LongPosition(tx, ty);
        }

        /// <summary>
        /// Passes the raw fixed-point x and y, not scaled down, with z defaulting to 0.
        /// </summary>
        public Vector3D GetVector3D(int z = 0)
        {
            return new Vector3D(x, y, z);
        }

        public LongPosition Clone()
        {
            return new LongPosition(this);
        }

        public object CloneMessage()
        {
            return new LongPosition(this);
        }

        public override bool Equals(object other)
        {
            // Anything that is not a LongPosition becomes null through 'as' and so compares
            // unequal.
            return Equals(other as LongPosition);
        }

        public bool Equals(LongPosition other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (x != other.x) return false;
            if (y != other.y) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // XORs the component hashes and skips zeros, so equal positions hash alike; (a, b) and
            // (b, a) also hash alike.
            int hash = 1;
            if (x != 0L) hash ^= x.GetHashCode();
            if (y != 0L) hash ^= y.GetHashCode();
            return hash;
        }

        public void WriteTo(Google.Protobuf.CodedOutputStream output)
        {
            // Zero components write nothing. CalculateSize and ReadFrom must use the same field
            // numbers, 1 for x and 2 for y.
            if (x != 0L)
            {
                output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt64(x);
            }
            if (y != 0L)
            {
                output.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
                output.WriteInt64(y);
            }
        }

        public int CalculateSize()
        {
            // Must mirror WriteTo, counting tag and varint bytes only for non-zero fields.
            int size = 0;
            if (x != 0L)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(1) + Google.Protobuf.CodedOutputStream.ComputeInt64Size(x);
            }
            if (y != 0L)
            {
                size += Google.Protobuf.CodedOutputStream.ComputeTagSize(2) + Google.Protobuf.CodedOutputStream.ComputeInt64Size(y);
            }
            return size;
        }

        public void MergeFrom(LongPosition other)
        {
            // A null source is ignored; otherwise both components are copied, zeros included.
            if (other == null)
            {
                return;
            }
            x = other.x;
            y = other.y;
        }

        public void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // Reads until ReadTag returns 0 at the end of input. Unknown field numbers are
            // skipped, and a field that appears twice keeps its last value.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        {
                            x = input.ReadInt64();
                            break;
                        }
                    case 2:
                        {
                            y = input.ReadInt64();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Gets the vector based in the number of tiles of an object
        /// </summary>
        /// <returns></returns>
        public Vector2 GetVector()
        {
            return new Vector2(ScaleDownToFloat(x), ScaleDownToFloat(y));
        }

        /// <summary>
        /// Gets the vector based in the number of tiles of an object
        /// </summary>
        /// <returns></returns>
        public Vector3 GetVector3()
        {
            return new Vector3(ScaleDownToFloat(x), ScaleDownToFloat(y), 0);
        }

        public Vector3 GetVector3(float z)
        {
            return new Vector3(ScaleDownToFloat(x), ScaleDownToFloat(y), z);
        }
    }
}
