/*
 * Abstract base for every requirement condition, and it frames each subclass for polymorphic
 * encoding. WriteTo and CalculateSize join an empty abstract part to the subclass's sub-message.
 * GetInheritanceType supplies the type number, either from PolymorphismRegistry or stored in an
 * _UnknownRequirement. The static IsValid combines a list with logical AND.
 */
using Google.Protobuf;
using protobuf;
using System.Collections.Generic;

namespace snake.gameconfig.requirements
{
	public abstract class Requirement : IPolyMessage, IMessage
	{
		/// <summary>
		/// Keeps the type number and raw bytes of a type that has no known subclass, so that
		/// _UnknownRequirement can write them back unchanged.
		/// </summary>
		public static Requirement UnknownInstance(int polyTypeNumber, byte[] data)
		{
			return new _UnknownRequirement
			{
				_inheritanceType = polyTypeNumber,
				_inheritanceBytes = data
			};
		}

		/// <summary>
		/// The base carries no shared fields, so every field offered here is refused.
		/// </summary>
		public bool SetAbstractMessageField(int fieldNumber, object value)
		{
			return false;
		}

		public void WriteTo(CodedOutputStream output)
		{
			WriteAbstractMessageTo(output);
			WriteSubMessageTo(output);
		}

		public void WriteAbstractMessageTo(CodedOutputStream output)
		{
		}

		public int CalculateSize()
		{
			return CalculateAbstractMessageSize() + CalculateSubMessageSize();
		}

		public int CalculateAbstractMessageSize()
		{
			int size = 0;
			return size;
		}

		public int GetInheritanceType()
		{
			if (this is _UnknownRequirement)
			{
				return (this as _UnknownRequirement)._inheritanceType;
			}
			return PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
		}

		public virtual int CalculateTotalPolySize()
		{
			int size = 0;
			int inheritanceType = GetInheritanceType();
			// Field 999999 holds the type number and field 999998 holds the length-prefixed
			// sub-message; _UnknownRequirement.ReadFrom decodes the same two numbers. Example:
			// type number 3 and a HeroLevelGateRequirement at level 5 give 4+1, then a 4-byte tag,
			// a 1-byte length and a 2-byte body, so 12 bytes.
			size += CodedOutputStream.ComputeTagSize(999999) + CodedOutputStream.ComputeInt32Size(inheritanceType);
			size += CodedOutputStream.ComputeTagSize(999998);
			int subMessageSize = CalculateSubMessageSize();
			return size + CodedOutputStream.ComputeInt32Size(subMessageSize) + subMessageSize + CalculateAbstractMessageSize();
		}

		public static bool IsValid(List<global::snake.gameconfig.requirements.Requirement> requirements, GlobalContext globalContext, string templateId = null)
		{
			// Logical AND with an early exit at the first failing entry; an empty list returns
			// true.
			for (int i = 0; i < requirements.Count; i++)
			{
				global::snake.gameconfig.requirements.Requirement requirement = requirements[i];
				if (!requirement.IsValid(globalContext, templateId))
				{
					return false;
				}
			}
			return true;
		}

		public abstract void ReadFrom(CodedInputStream input);

		public abstract void WriteSubMessageTo(CodedOutputStream output);

		public abstract int CalculateSubMessageSize();

		public abstract object CloneMessage();

		public abstract bool IsValid(GlobalContext globalContext, string templateId = null);
	}
}
