using TMPro;

namespace TMPro
{
    // Token: 0x02000035 RID: 53
    public struct TMP_PageInfo
    {
        // Token: 0x0400013A RID: 314
        public int firstCharacterIndex;

        // Token: 0x0400013B RID: 315
        public int lastCharacterIndex;

        // Token: 0x0400013C RID: 316
        public float ascender;

        // Token: 0x0400013D RID: 317
        public float baseLine;

        // Token: 0x0400013E RID: 318
        public float descender;
    }
}
