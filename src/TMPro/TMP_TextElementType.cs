using TMPro;

namespace TMPro
{
	// Token: 0x02000031 RID: 49
	public enum TMP_TextElementType
	{
		// Token: 0x04000122 RID: 290
		Character,
		// Token: 0x04000123 RID: 291
		Sprite
	}
}
