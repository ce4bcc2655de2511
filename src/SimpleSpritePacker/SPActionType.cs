using System;

namespace SimpleSpritePacker
{
    // Token: 0x0200004E RID: 78
    [Serializable]
    public enum SPActionType
    {
        // Token: 0x040002B0 RID: 688
        Sprite_Add,
        // Token: 0x040002B1 RID: 689
        Sprite_Remove
    }
}
