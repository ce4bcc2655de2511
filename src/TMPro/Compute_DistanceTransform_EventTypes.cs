namespace TMPro
{
    // Token: 0x02000025 RID: 37
    public enum Compute_DistanceTransform_EventTypes
    {
        // Token: 0x040000D1 RID: 209
        Processing,
        // Token: 0x040000D2 RID: 210
        Completed
    }
}
