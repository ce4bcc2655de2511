using TMPro;

namespace TMPro
{
    // Token: 0x02000040 RID: 64
    public struct TagAttribute
    {
        // Token: 0x0400017F RID: 383
        public int startIndex;

        // Token: 0x04000180 RID: 384
        public int length;

        // Token: 0x04000181 RID: 385
        public int hashCode;
    }
}
