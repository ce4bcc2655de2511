namespace TMPro
{
    // Token: 0x0200000E RID: 14
    internal interface ITweenValue
    {
        // Token: 0x060000E9 RID: 233
        void TweenValue(float floatPercentage);

        // Token: 0x1700008B RID: 139
        // (get) Token: 0x060000EA RID: 234
        bool ignoreTimeScale { get; }

        // Token: 0x1700008C RID: 140
        // (get) Token: 0x060000EB RID: 235
        float duration { get; }

        // Token: 0x060000EC RID: 236
        bool ValidTarget();
    }
}
