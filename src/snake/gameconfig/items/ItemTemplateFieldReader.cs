/*
 * Reads one ItemTemplate field per call from a CodedInputStream into a protobuf.IPolyFieldValue,
 * normally through the shared static instance. Fields 1, 7 and 9 are read as strings and fields 3,
 * 5 and 8 as plain int32; any other number is skipped and the result is marked ignore.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig.items
{
	public class ItemTemplateFieldReader : protobuf.IPolyMessageFieldReader
	{
		public static ItemTemplateFieldReader instance = new ItemTemplateFieldReader();
		public ItemTemplateFieldReader()
		{
		}

		public protobuf.IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input)
		{
			protobuf.IPolyFieldValue ret = new protobuf.IPolyFieldValue(fieldNumber);
			switch (fieldNumber)
			{
				// The caller must have just read this field's tag, since SkipLastField relies on
				// it to know what to skip; ret.value is left unset.
				default:
					input.SkipLastField();
					ret.ignore = true;
					break;
				case 1:
					System.String _fieldValue_Id = null;
 					_fieldValue_Id = input.ReadString();
					ret.value = _fieldValue_Id;
					break;
				case 3:
					System.Int32 _fieldValue_Rarity = 0;
 					_fieldValue_Rarity = input.ReadInt32();
					ret.value = _fieldValue_Rarity;
					break;
				case 5:
					System.Int32 _fieldValue_Attribute = 0;
 					_fieldValue_Attribute = input.ReadInt32();
					ret.value = _fieldValue_Attribute;
					break;
				case 7:
					System.String _fieldValue_Name = null;
 					_fieldValue_Name = input.ReadString();
					ret.value = _fieldValue_Name;
					break;
				case 8:
					System.Int32 _fieldValue_Level = 0;
 					_fieldValue_Level = input.ReadInt32();
					ret.value = _fieldValue_Level;
					break;
				case 9:
					System.String _fieldValue_SpriteName = null;
 					_fieldValue_SpriteName = input.ReadString();
					ret.value = _fieldValue_SpriteName;
					break;
			}
			return ret;
		}
		public System.Type GetAbstractionType()
		{
			return typeof(ItemTemplate);
		}
	}
}
