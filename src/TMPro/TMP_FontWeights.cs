using System;
using TMPro;

namespace TMPro
{
    // Token: 0x02000023 RID: 35
    [Serializable]
    public struct TMP_FontWeights
    {
        // Token: 0x04000092 RID: 146
        public TMP_FontAsset regularTypeface;

        // Token: 0x04000093 RID: 147
        public TMP_FontAsset italicTypeface;
    }
}
