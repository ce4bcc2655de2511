using System;
using Google.Protobuf;

namespace protobuf
{
	// Token: 0x0200017F RID: 383
	public interface IPolyMessageFieldReader
	{
		// Token: 0x06000659 RID: 1625
		IPolyFieldValue ReadField(int fieldNumber, CodedInputStream input);

		// Token: 0x0600065A RID: 1626
		Type GetAbstractionType();
	}
}
