using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    // Token: 0x0200000B RID: 11
    public interface ITextElement
    {
        // Token: 0x17000088 RID: 136
        // (get) Token: 0x060000BB RID: 187
        Material sharedMaterial { get; }

        // Token: 0x060000BC RID: 188
        void Rebuild(CanvasUpdate update);

        // Token: 0x060000BD RID: 189
        int GetInstanceID();
    }
}
