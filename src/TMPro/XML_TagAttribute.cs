using TMPro;

namespace TMPro
{
    // Token: 0x02000042 RID: 66
    public struct XML_TagAttribute
    {
        // Token: 0x04000188 RID: 392
        public int nameHashCode;

        // Token: 0x04000189 RID: 393
        public TagType valueType;

        // Token: 0x0400018A RID: 394
        public int valueStartIndex;

        // Token: 0x0400018B RID: 395
        public int valueDecimalIndex;

        // Token: 0x0400018C RID: 396
        public int valueLength;

        // Token: 0x0400018D RID: 397
        public int valueHashCode;
    }
}
