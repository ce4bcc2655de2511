namespace TMPro
{
    // Token: 0x0200001B RID: 27
    public enum TextRenderFlags
    {
        // Token: 0x04000086 RID: 134
        DontRender,
        // Token: 0x04000087 RID: 135
        Render = 255
    }
}
