namespace TMPro
{
    // Token: 0x02000034 RID: 52
    public struct TMP_SpriteInfo
    {
        // Token: 0x04000137 RID: 311
        public int spriteIndex;

        // Token: 0x04000138 RID: 312
        public int characterIndex;

        // Token: 0x04000139 RID: 313
        public int vertexIndex;
    }
}
